// Stand-in for the EVP vehicle-physics package: the parts the game's files call, with no physics.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float maxSteerAngle = 35f;
		public float steerInput;

		public float steerAngle { get { return steerInput * maxSteerAngle; } }
	}

	// Hands its steer value to the VehicleController on the same object each frame.
	public class VehicleStandardInput : MonoBehaviour
	{
		public float ForwardValue, BackwardValue, BrakeValue, Steervalue;

		void Update ()
		{
			GetComponent<VehicleController> ().steerInput = Steervalue;
		}
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public enum Mode { Follow, Driver, Orbit }

		public Mode mode;

		public void NextCameraMode ()
		{
			mode = (Mode)(((int)mode + 1) % 3);
		}
	}

	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
	}
}
