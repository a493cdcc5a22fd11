/*
 * Turns the steering wheel model each frame in step with the vehicle's current steer angle.
 */
using UnityEngine;

namespace EVP
{
	[RequireComponent (typeof(VehicleController))]
	public class VehicleVisuals:MonoBehaviour
	{
		
		[Header ("Steering wheel")]
		public
		Transform steeringWheel;
		public float degreesOfRotation = 420f;

		VehicleController m_vehicle;
		

		void OnEnable ()
		{
			m_vehicle = GetComponent<VehicleController> ();
		}
		

		void Update ()
		{
			if (steeringWheel != null) {
				Vector3 eulerAngles = steeringWheel.localEulerAngles;
				// Full lock gives half of degreesOfRotation. For example, 420, steerAngle 15 and
				// maxSteerAngle 30 give z = -105.
				eulerAngles.z = -.5f * degreesOfRotation * m_vehicle.steerAngle / m_vehicle.maxSteerAngle;
				steeringWheel.localEulerAngles = eulerAngles;
			}

			
		}
		
	}
}
