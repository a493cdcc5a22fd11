/*
 * Drives a two-panel level-select screen where clicking a level button moves a selection marker
 * onto it and stores that level in PlayerPrefs under LevelNumber. Start routes every button's
 * clicks to MyClick, then showlock reads LeveltoUnlock to reveal buttons, hide locks and set the
 * Level_N flags. The drive button loads scene index 1 asynchronously behind a loading panel. The
 * back button steps from panel 2 to panel 1, or from panel 1 to the main menu with an interstitial
 * ad. Update copies ScoreController.totalScore into the cash label each frame.
 */
using UnityEngine;

public class levelSlectUI : MonoBehaviour
{

public GameObject L1Button;
	public GameObject L2Button;
	public GameObject L3Button;
	public GameObject L4Button;
	public GameObject L5Button;
	public GameObject L6Button;
	public GameObject L7Button;
	public GameObject L8Button;
	public GameObject L9Button;
	public GameObject L10Button;
	public GameObject NextPanel_Btn;
	public GameObject DriveButton;
	/// <summary>
	/// MyClick's back branch acts only when exactly one of these two panels is active; with both or
	/// neither active a back click does nothing.
	/// </summary>
	public GameObject Panel_1,Panel_2;
	public UILabel _TotalCashLabel;
	public GameObject BackHomeButton;
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	/// <summary>
	/// Marker placed on the chosen button among levels 1 to 6; SelectedButton_2 plays the same role
	/// for levels 7 to 10.
	/// </summary>
	public GameObject SelectedButton_1;
	public GameObject SelectedButton_2;
	public GameObject LevelSelecPanel;
	public GameObject MainManuePanel;
	public GameObject Loading_panel;
	public static int enemynumbers;
	
	
	/// <summary>
	/// Set by Loadlevel to the operation that is loading scene index 1.
	/// </summary>
	AsyncOperation AsyOp;
	public bool loading;
	
	/// <summary>
	/// Starts at 1, but showlock overwrites it with the saved LeveltoUnlock value before any use.
	/// </summary>
	int levelID = 1;
	
	// Use this for initialization
	void Start ()
	{
		
		 // All thirteen buttons share MyClick, which tells them apart by GameObject name. If two
		 // of them had the same name, the first matching branch in MyClick would handle both.
		 UIEventListener.Get (L1Button).onClick += MyClick;
	     UIEventListener.Get (L2Button).onClick += MyClick;
		 UIEventListener.Get (L3Button).onClick += MyClick;
		 UIEventListener.Get (L4Button).onClick += MyClick;
		 UIEventListener.Get (L5Button).onClick += MyClick;
		 UIEventListener.Get (L6Button).onClick += MyClick;
		 UIEventListener.Get (L7Button).onClick += MyClick;
		 UIEventListener.Get (L8Button).onClick += MyClick;
		 UIEventListener.Get (L9Button).onClick += MyClick;
		 UIEventListener.Get (L10Button).onClick += MyClick;
		 UIEventListener.Get (NextPanel_Btn).onClick += MyClick;
		 UIEventListener.Get (DriveButton).onClick += MyClick;
		 UIEventListener.Get (BackHomeButton).onClick += MyClick;	   
		
		
		// Runs after the listeners are attached, so any button that showlock activates is already
		// wired when it appears.
		showlock ();
		
		
		
	}
	
	/// <summary>
	/// Shows the loading panel and hides level select before the load starts, then requests the
	/// interstitial through AdsScript.Instance, which must already be set by then.
	/// </summary>
	public void Loadlevel ()
	{
		Loading_panel.SetActive(true);
		LevelSelecPanel.SetActive(false);
		
		// Every level loads the same scene index; which level runs is carried only by the
		// LevelNumber preference.
		AsyOp = Application.LoadLevelAsync (1);
		
		AdsScript.Instance._adRevmoveInterstialShow();

	}
	
	/// <summary>
	/// Compares the clicked object's name with each button's name in turn and handles only the
	/// first match; a click from an object whose name matches none of them is ignored.
	/// </summary>
	public void MyClick (GameObject btn)
	{
		
		if (btn.gameObject.name == L1Button.name) {
			
			SelectedButton_1.transform.position = L1Button.transform.position;
			PlayerPrefs.SetInt ("LevelNumber", 1);
			PlayerPrefs.SetInt ("Targetpoints", 1);
			
			
			
		} else if (btn.gameObject.name == L2Button.name) {
			
			// Selecting a level only moves the marker and writes LevelNumber, plus Targetpoints
			// for levels 1 to 3. The scene loads later, on the drive button, so the last level
			// clicked is the one played.
			SelectedButton_1.transform.position = L2Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_2") == 1) {
				PlayerPrefs.SetInt ( "LevelNumber", 2);
				PlayerPrefs.SetInt ( "Targetpoints", 2);
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 2);
				PlayerPrefs.SetInt ( "Targetpoints", 2);
			}
		} else if (btn.gameObject.name == L3Button.name) {
			
			SelectedButton_1.transform.position = L3Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_3") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 3);
				
				PlayerPrefs.SetInt ("Targetpoints", 3);
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 3);	
				PlayerPrefs.SetInt ( "Targetpoints", 3);
			}
		} else if (btn.gameObject.name == L4Button.name) {
			
			SelectedButton_1.transform.position = L4Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_4") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 4);	
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 4);	
			}
		} else if (btn.gameObject.name == L5Button.name) {
			
			SelectedButton_1.transform.position = L5Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_5") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 5);	
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 5);	
			}
		} else if (btn.gameObject.name == L6Button.name) {	
			
			SelectedButton_1.transform.position = L6Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_6") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 6);		
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 6);		
			}
		} else if (btn.gameObject.name == L7Button.name) {
			
			// The second marker is activated only when level 7 is clicked. Levels 8 to 10 and
			// showlock move it without activating it, so it stays hidden until level 7 is chosen
			// unless it starts active in the scene.
			SelectedButton_2.SetActive (true);
			
			SelectedButton_2.transform.position = L7Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_7") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 7);		
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 7);		
			}
		} else if (btn.gameObject.name == L8Button.name) {
			
			SelectedButton_2.transform.position = L8Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_8") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 8);			
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 8);			
			}
		} else if (btn.gameObject.name == L9Button.name) {
			
			SelectedButton_2.transform.position = L9Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_9") == 1) {
					PlayerPrefs.SetInt ("LevelNumber", 9);	
			
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 9);	
			}
		}  else if (btn.gameObject.name == L10Button.name) {
			
			SelectedButton_2.transform.position = L10Button.transform.position;
			if (PlayerPrefs.GetInt ("Level_10") == 1) {
				PlayerPrefs.SetInt ("LevelNumber", 10);	
			} else {
				PlayerPrefs.SetInt ("LevelNumber", 10);	
			}
		} else if (btn.gameObject.name == NextPanel_Btn.name) {
			
			// Switches to panel 2 only from panel 1, and the next button hides itself; the back
			// branch shows it again.
			if (Panel_1.activeInHierarchy) {
				Panel_2.SetActive (true);
				Panel_1.SetActive (false);
				NextPanel_Btn.SetActive (false);
			}
		} else if (btn.gameObject.name == DriveButton.name) {
			// LevelNumber is not set by showlock, so if no level was clicked on this screen the
			// drive button plays whatever value PlayerPrefs already held.
			Loadlevel ();
		} else if (btn.gameObject.name == BackHomeButton.name) {
			// With panel 1 alone active the screen closes to the main menu. With panel 2 alone
			// active it returns to panel 1 and restores the next button that the next branch hid.
			if (Panel_1.activeInHierarchy && !Panel_2.activeInHierarchy) {	
				LevelSelecPanel.SetActive (false);
				MainManuePanel.SetActive (true);
				AdsScript.Instance._ADInterstitialShow();
				
			} else if (!Panel_1.activeInHierarchy && Panel_2.activeInHierarchy) {
				NextPanel_Btn.SetActive (true);
				Panel_1.SetActive (true);
				Panel_2.SetActive (false);
			}
		}
	}
	
	void Update ()
	{
		// Concatenating with string.Empty turns the integer into text, and reading it every frame
		// keeps the label current without any notice from ScoreController.
		_TotalCashLabel.text = string.Empty + ScoreController.totalScore;
		
	}


	/// <summary>
	/// Makes buttons 1 to N visible, hides locks 2 to N, stores Level_1 to Level_N as 1 and puts
	/// the matching marker on button N, where N is the saved LeveltoUnlock value. Buttons and locks
	/// above N keep their scene state, and no flag is cleared here.
	/// </summary>
	public void showlock ()
	{
		
		// An unset key reads as 0. Both 0 and any negative value fall to the default case, which
		// changes nothing and leaves the scene's initial buttons and locks.
		levelID = PlayerPrefs.GetInt ("LeveltoUnlock");
		
		// Values above 10 are clamped to 10, so all levels show once 10 is reached.
		if(levelID >10)
		{
			levelID = 10 ;
		}
		
		
		// For example, LeveltoUnlock 4 activates L1 to L4, hides Lock2 to Lock4, sets Level_1 to
		// Level_4 to 1 and moves SelectedButton_1 onto L4. A value of 8 does the same up to 8 and
		// moves SelectedButton_2 onto L8.
		switch (levelID) {
			
		// Level 1 has no lock object, so this case only shows its button, places the marker and
		// records its flag.
		case 1:
			SelectedButton_1.transform.position = L1Button.transform.position;
			L1Button.SetActive (true);
			PlayerPrefs.SetInt ("Level_1", 1);
			break;
		case 2:
			SelectedButton_1.transform.position = L2Button.transform.position;
			Debug.Log("Level_2 MEthod is Callled");
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			Lock2.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			break;
			
		case 3:
			SelectedButton_1.transform.position = L3Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			break;
	   case 4:
			SelectedButton_1.transform.position = L4Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			break;
	  case 5:
			SelectedButton_1.transform.position = L5Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			PlayerPrefs.SetInt ("Level_5", 1);
			break;
	 case 6:
			SelectedButton_1.transform.position = L6Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			PlayerPrefs.SetInt ("Level_5", 1);
			PlayerPrefs.SetInt ("Level_6", 1);
			break;
	 case 7:
			SelectedButton_2.transform.position = L7Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			PlayerPrefs.SetInt ("Level_5", 1);
			PlayerPrefs.SetInt ("Level_6", 1);
			PlayerPrefs.SetInt ("Level_7", 1);
			break;
	 case 8:
			SelectedButton_2.transform.position = L8Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			L8Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			PlayerPrefs.SetInt ("Level_5", 1);
			PlayerPrefs.SetInt ("Level_6", 1);
			PlayerPrefs.SetInt ("Level_7", 1);
			PlayerPrefs.SetInt ("Level_8", 1);
			break;
	 case 9:
			SelectedButton_2.transform.position = L9Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			L8Button.SetActive (true);
			L9Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			PlayerPrefs.SetInt ("Level_5", 1);
			PlayerPrefs.SetInt ("Level_6", 1);
			PlayerPrefs.SetInt ("Level_7", 1);
			PlayerPrefs.SetInt ("Level_8", 1);
			PlayerPrefs.SetInt ("Level_9", 1);
			break;
	 case 10:
			SelectedButton_2.transform.position = L10Button.transform.position;
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			L8Button.SetActive (true);
			L9Button.SetActive (true);
			L10Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			PlayerPrefs.SetInt ("Level_1", 1);
			PlayerPrefs.SetInt ("Level_2", 1);
			PlayerPrefs.SetInt ("Level_3", 1);
			PlayerPrefs.SetInt ("Level_4", 1);
			PlayerPrefs.SetInt ("Level_5", 1);
			PlayerPrefs.SetInt ("Level_6", 1);
			PlayerPrefs.SetInt ("Level_7", 1);
			PlayerPrefs.SetInt ("Level_8", 1);
			PlayerPrefs.SetInt ("Level_9", 1);
			PlayerPrefs.SetInt ("Level_10", 1);
			break;
			
		default:
			break;
		}
	}
	
	
}
