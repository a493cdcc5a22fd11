/*
 * Picks between steering-wheel and arrow-button driving when the scene starts. Start freezes time
 * and sets the rigidbody pause flag, then either shows the choice panel or applies a choice
 * already saved in PlayerPrefs. myClick applies the tapped choice, resumes play and saves it, so
 * later runs skip the panel.
 */
using UnityEngine;
using EVP;
using DG.Tweening;

namespace EVP
{
public class ControleOption : MonoBehaviour {
	public  GameObject ArrowControles;
	public  SteeringWhele _SteeringWhele;
	public 	GameObject ControlePanel;
	public 	GameObject SteeringButton;
	public 	GameObject ArrowButton;
	public  GameObject GameplayPanel;
	public 	RigidbodyPause _RigidbodyPause;

	// Use this for initialization
	void Start () {
		// Time stays frozen until a mode is applied. If ShowOnce holds anything other than 0 or 1,
		// nothing in this class unfreezes it.
		_RigidbodyPause.pause = true;
		Time.timeScale = 0;

		_SteeringWhele = this.gameObject.GetComponent<SteeringWhele> ();


		UIEventListener.Get(SteeringButton).onClick += myClick;
		UIEventListener.Get(ArrowButton).onClick += myClick;
	
		// GetInt returns 0 for a missing key, so a first run shows the panel and waits for
		// myClick.
		if (PlayerPrefs.GetInt ("ShowOnce") == 0) {
			
			ControlePanel.SetActive (true);
		
		} else if (PlayerPrefs.GetInt ("ShowOnce") == 1) {
			ControlePanel.SetActive (false);
			// 1 means steering wheel and 0 means arrow buttons, and the SetInt below writes back
			// the same value.
			if (PlayerPrefs.GetInt ("ControleOption") == 1) {
			
				Time.timeScale = 1;
				ControlePanel.SetActive (false);
				_SteeringWhele.enabled = true;
				ArrowControles.SetActive (false);	
				GameplayPanel.SetActive (true);
				PlayerPrefs.SetInt ("ControleOption", 1);

				_RigidbodyPause.pause = false;
			
			} else if (PlayerPrefs.GetInt ("ControleOption") == 0) {
			
				Time.timeScale = 1;
				ControlePanel.SetActive (false);
				_SteeringWhele.enabled = false;
				ArrowControles.SetActive (true);
				GameplayPanel.SetActive (true);
				PlayerPrefs.SetInt ("ControleOption", 0);
				_RigidbodyPause.pause = false;

			
			
			}
		}			

	
	
	}

	void myClick (GameObject btn)
	{
		// Buttons are matched by name, so the two need different names or the steering branch
		// always wins.
		if (btn.gameObject.name == SteeringButton.name) {
		
			Time.timeScale = 1;
			ControlePanel.SetActive (false);
			_SteeringWhele.enabled = true;
			ArrowControles.SetActive (false);	
			GameplayPanel.SetActive (true);
			PlayerPrefs.SetInt ("ControleOption", 1);

			_RigidbodyPause.pause = false;
			PlayerPrefs.SetInt ("ShowOnce", 1);
		} else if (btn.gameObject.name == ArrowButton.name) {
			Time.timeScale = 1;
			ControlePanel.SetActive (false);
			_SteeringWhele.enabled = false;
			ArrowControles.SetActive (true);
			GameplayPanel.SetActive (true);
			PlayerPrefs.SetInt ("ControleOption", 0);
			_RigidbodyPause.pause = false;
			PlayerPrefs.SetInt ("ShowOnce", 1);
		}
	
	}

	// Update is called once per frame
	void Update () {
		
	}
}
}
