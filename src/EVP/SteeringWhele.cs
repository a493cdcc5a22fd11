using UnityEngine;

namespace EVP
{
/// <summary>
/// The on-screen steering wheel: a sideways drag turns it and steers the bus, left positive as the
/// left paddle does; letting go centres both. Drags do nothing while this is disabled.
/// </summary>
public class SteeringWhele : MonoBehaviour {

	public	GameObject Wheel;
	public	VehicleStandardInput _VehicleStandardInput;
	public	float DragToFullLock = 100f;		// pixels of drag from centre to full lock
	public	float WheelMaxAngle = 90f;			// the wheel's turn at full lock

	void Start () {
		UIEventListener.Get(Wheel).onDrag += MyDrag;
		UIEventListener.Get(Wheel).onPress += MyPressed;
	}

	void MyDrag (GameObject btn, Vector2 delta) {
		if (enabled) {
			Turn (Mathf.Clamp (_VehicleStandardInput.Steervalue - delta.x / DragToFullLock, -1, 1));
		}
	}

	void MyPressed (GameObject btn, bool ispressed) {
		if (enabled && !ispressed) {
			Turn (0);
		}
	}

	void Turn (float steer) {
		_VehicleStandardInput.Steervalue = steer;
		Wheel.transform.localEulerAngles = new Vector3 (0, 0, steer * WheelMaxAngle);
	}
}
}
