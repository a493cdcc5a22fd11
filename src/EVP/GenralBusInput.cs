using UnityEngine;
using EVP;

namespace EVP
{
/// <summary>
/// Turns NGUI paddle presses into throttle, brake, reverse and steer values on
/// VehicleStandardInput.
/// </summary>
public class GenralBusInput : MonoBehaviour {

	public 	GameObject RacePaddle;
	public 	GameObject CamerachangeButton;
	public 	GameObject BrakePaddle;
	public 	GameObject ReverseButton;
	public 	GameObject SironButton;
	public 	GameObject LeftPaddle;
	public 	GameObject RighPaddle;
	public  float ForwardAxisValue;

	public 	bool Forwad;
	public  bool LeftPadel_Bool;
	public 	bool RightPadel_Bool;

	public 	GameObject 	VehicleController;
	public 	VehicleStandardInput _VehicleStandardInput;
	public 	VehicleCameraController _VehicleCameraController;		// For Camera change 
	public  RigidbodyPause _RigidBodyPause;
	public  UISlider _GearMode;
	public  bool atstop;

	public 	GameObject SironSound;
	public 	AudioSource BrakeSound;
	public 	GameObject RevesrSound;
	public 	AudioClip _StopAudioClip;
	public 	bool oncePlease;

	public 	BusStopAction _BusStopAction;

	void Start () {																// for instance all refrence
		_VehicleStandardInput = VehicleController.GetComponent<VehicleStandardInput> ();
		_VehicleCameraController = (VehicleCameraController)FindObjectOfType (typeof(VehicleCameraController));

		// Event handlers
		UIEventListener.Get(RacePaddle).onPress += MyPressed;		
		UIEventListener.Get(SironButton).onPress += MyPressed;
		UIEventListener.Get(ReverseButton).onPress += MyPressed;
		UIEventListener.Get(CamerachangeButton).onClick += MyClik;
		UIEventListener.Get(BrakePaddle).onPress += MyPressed;
		UIEventListener.Get(LeftPaddle).onPress += MyPressed;
		UIEventListener.Get(RighPaddle).onPress += MyPressed;
	
	
	}

	public void MyClik (GameObject btn)
	 {															// is camera change button 
		
		if (btn.gameObject.name == CamerachangeButton.name) {
			// DontRequireReceiver means nothing happens if no component on it has NextCameraMode.
			_VehicleCameraController.SendMessage ("NextCameraMode", SendMessageOptions.DontRequireReceiver);
		}
	
	}

	/// <summary>
	/// One handler serves every button and tells them apart by GameObject name, so each button
	/// needs a unique name.
	/// </summary>
	public void MyPressed (GameObject btn, bool ispressed) {
		// use common methood for all button witnh respect to there value key
		if (ispressed) {												// is Press condition 
			if (btn.gameObject.name == RacePaddle.name) {					// is raceButton

				Forwad = true;
			} else if (btn.gameObject.name == BrakePaddle.name) {		// is brakePaddle	
				
				   _VehicleStandardInput.BrakeValue   = 1;
			} else if (btn.gameObject.name == ReverseButton.name) {		// is revese button	
			
			} else if (btn.gameObject.name == LeftPaddle.name)	{			// is left
				LeftPadel_Bool = true;
				RightPadel_Bool = false;

			} else if (btn.gameObject.name == RighPaddle.name)	{		// is right 

				LeftPadel_Bool = false;
				RightPadel_Bool = true;
			} else if (btn.gameObject.name == SironButton.name)	{		// is siran

				// While paused away from a stop, pressing the siren keeps it silent.
				if (_RigidBodyPause.pause && !atstop) {
					SironSound.SetActive (false);		// sound off
				} else {
					SironSound.SetActive (true);		// sound on
				}
			}

		} else if (!ispressed)	{ // is not pressed

			if (btn.gameObject.name == RacePaddle.name) {

				Forwad = false;

			} else if (btn.gameObject.name == BrakePaddle.name) {

				// On release at a stop, the brake is held at 1 so the bus stays parked.
				if (!atstop) {						// reset input at stop
					_VehicleStandardInput.BrakeValue = 0;
				
				} else if (atstop) {
					_VehicleStandardInput.BrakeValue = 1;

				}

			} else if (btn.gameObject.name == ReverseButton.name) {

			} else if (btn.gameObject.name == LeftPaddle.name) {
			
				LeftPadel_Bool = false;
				RightPadel_Bool = false;
				// Releasing either paddle snaps steering back to centre.
				_VehicleStandardInput.Steervalue = 0;

			} else if (btn.gameObject.name == RighPaddle.name) {
				LeftPadel_Bool = false;
				RightPadel_Bool = false;
				_VehicleStandardInput.Steervalue = 0;
			} else if (btn.gameObject.name == SironButton.name) {
				SironSound.SetActive (false);
			}
		
		}
	}

	private void Update ()
	{
		atstop = _BusStopAction.OnStop;

		// Stop siran sound on pause
		if (_RigidBodyPause.pause && !atstop) {
			SironSound.SetActive (false);
		} 

		// play brake sound once at stop
		if (atstop && !oncePlease) {

			// oncePlease makes the stop clip play once per arrival. It resets when the bus leaves
			// the stop.
			oncePlease = true;
			BrakeSound.PlayOneShot (_StopAudioClip, 1f);
		} else if (!atstop) {

			oncePlease = false;
		}


		// set reverse sound
		if (_VehicleStandardInput.BackwardValue == 1) {

			// Only exact values 0 and 1 change the reverse sound.
			RevesrSound.SetActive (true);
		} else if (_VehicleStandardInput.BackwardValue == 0) {

			RevesrSound.SetActive (false);
		}

	
		// set SlerpValue like that control the speed at very smoothly form
		_VehicleStandardInput.ForwardValue = ForwardAxisValue;


		// Gear Mode
		if (_GearMode.value > 0.5) {
			// Forward gear clears reverse.
			_VehicleStandardInput.BackwardValue = 0;

			// The throttle ramps by deltaTime, so 0 to full takes about one second. ForwardValue
			// was assigned above, so it lags one frame. The last step can pass 1 or 0 by one
			// frame's deltaTime.
			if (Forwad && ForwardAxisValue < 1) {

				ForwardAxisValue = ForwardAxisValue + Time.deltaTime;
			} else if (!Forwad && ForwardAxisValue > 0) {

				ForwardAxisValue = ForwardAxisValue - Time.deltaTime;
			}

		} else if (_GearMode.value < 0.5) {

			// A slider value below 0.5 is reverse. The race paddle sets BackwardValue, and the
			// forward ramp is cleared. Exactly 0.5 does neither.
			ForwardAxisValue = 0;
			if (Forwad) {
				_VehicleStandardInput.BackwardValue = 1;

			} else if (!Forwad) {

				_VehicleStandardInput.BackwardValue = 0;
			}
		}


		// for left right wheel force
		if (LeftPadel_Bool && _VehicleStandardInput.Steervalue < 1 && 
			_VehicleStandardInput.Steervalue >= 0 && !RightPadel_Bool) {

			// Left steering grows only from the centre-or-left side, so it cannot reverse a right
			// turn until release resets it to 0.
			_VehicleStandardInput.Steervalue = _VehicleStandardInput.Steervalue + Time.deltaTime;


		}else if (!LeftPadel_Bool && RightPadel_Bool && 
			_VehicleStandardInput.Steervalue > -1 && _VehicleStandardInput.Steervalue <= 0) {

			_VehicleStandardInput.Steervalue = _VehicleStandardInput.Steervalue - Time.deltaTime;
		} 
	}
}
}
