using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Per-vehicle camera framing values. This class only holds them and has no logic.
	/// </summary>
	public class VehicleViewConfig : MonoBehaviour
	{

		public Transform lookAtPoint; //point that the camera always focus on
		public Transform driverView;

		public float viewDistance = 10f; //default distance
		public float viewHeight = 3.5f;	//default camera height
		public float viewDamping = 3f; //camera smooth
		public float viewMinDistance = 3.8f; //minimum distance
		public float viewMinHeight;

		
	}
}
