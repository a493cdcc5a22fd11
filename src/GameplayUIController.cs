/*
 * Runs the in-game UI: every pause, level-fail and level-up button is wired in Start to the single
 * MyClick handler, which tells buttons apart by GameObject name. Pausing and both end-of-level
 * panels freeze play the same way, by setting Time.timeScale to 0, raising StopSound and disabling
 * the steering-wheel control, and ResumeMethod undoes this. Update keeps the score label and the
 * music in step with that state. Level progress is kept in PlayerPrefs ("LevelNumber",
 * "LeveltoUnlock"), which the next-level and home buttons advance before switching scenes.
 */
using UnityEngine;

public class GameplayUIController : MonoBehaviour
{
    public EVP.RigidbodyPause _BusPauseScript;

    public AudioSource GameplayMusic;
    public UILabel _ScoreLabel;
    public GameObject ScoreControllerObject;
    public GameObject PauseButton;

	public GameObject GameManager;
  	/// <summary>
  	/// Cached in Start from the GameManager object; the next-level button sets its Next_Level flag.
  	/// </summary>
  	private playerPositionHoldar _GameManagerScript;
    public bool Fire;

    public GameObject PausePanel;
    public GameObject Home_pause;
    public GameObject Resume_pause;
    public GameObject replay_pause;

    public GameObject levelUpPanel;		
	public GameObject Home_LevelUP;
	public GameObject Next_LevelUP;
	public GameObject Replay_LevelUP;

    public GameObject levelFailPanel;		
	public GameObject Home_LevelFail;
	public GameObject Retry_LevelFail;

    AsyncOperation AsyOp;
	public GameObject LoadingPanel;
	
	public int LevelNumber;

    public GameObject GameplayUI;
    public GameObject _ControleStart;

    /// <summary>
    /// Raised by the pause, fail and level-up panels and cleared by ResumeMethod; while true,
    /// Update keeps the music stopped.
    /// </summary>
    public bool StopSound;
   

    void Start()
    {
        // The "Music" pref is forced to 1 on every start, so gameplay music is on unless something
        // later sets it to 0.
        PlayerPrefs.SetInt("Music", 1);
        _GameManagerScript = GameManager.GetComponent<playerPositionHoldar>();
        GameplayMusic = gameObject.GetComponent<AudioSource>();
        LevelNumber = PlayerPrefs.GetInt("LevelNumber");
        // Every button feeds the same MyClick handler, which picks the action by comparing
        // GameObject names.
        UIEventListener.Get(PauseButton).onClick += this.MyClick;
        UIEventListener.Get(Resume_pause).onClick += this.MyClick;
        UIEventListener.Get(replay_pause).onClick += this.MyClick;
        UIEventListener.Get(Home_pause).onClick += this.MyClick;

		UIEventListener.Get(Retry_LevelFail).onClick += this.MyClick;
		UIEventListener.Get(Home_LevelFail).onClick += this.MyClick;
		

		UIEventListener.Get(Next_LevelUP).onClick +=  this.MyClick;
		UIEventListener.Get(Replay_LevelUP).onClick +=  this.MyClick;
		UIEventListener.Get(Home_LevelUP).onClick +=  this.MyClick;
		
		// Runs once: on the first start "DontRepeate" is 0, so progress starts at one unlocked
		// level and the flag is set.
		if(PlayerPrefs.GetInt("DontRepeate")==0)
		{
           PlayerPrefs.SetInt("DontRepeate", 1);
		   PlayerPrefs.SetInt("LeveltoUnlock", 1);
		}

        // Looked up by tag, so any value assigned in the Inspector is replaced here.
        ScoreControllerObject = GameObject.FindGameObjectWithTag("ScoreController");
    }

 /// <summary>
 /// Reloads scene index 1 asynchronously behind the loading panel; the retry and replay buttons
 /// both use it to restart.
 /// </summary>
 public void Loadlevel()
		{
			LoadingPanel.SetActive(true);
			AsyOp = Application.LoadLevelAsync(1);
		}

    void Update()
    {
        // The score label is refreshed only while time runs, so it holds its value while a panel
        // is up.
        if (Time.timeScale != 0)
        {
            _ScoreLabel.text = string.Empty + ScoreController.score;
        }

        //music
        if (PlayerPrefs.GetInt("Music") == 1 && Time.timeScale > 0 && StopSound == false)
		{
            if(GameplayMusic.isPlaying==false)
			{
             GameplayMusic.Play();
			}
		}
        else if (PlayerPrefs.GetInt("Music") == 0 || Time.timeScale<=0 || StopSound==true)
		{
            if (GameplayMusic.isPlaying)
			{
             GameplayMusic.Stop();
			}
		}

        //LevelNumber
        LevelNumber = PlayerPrefs.GetInt("LevelNumber");

    }//Update Method

	
	
	
	 public void MyClick(GameObject btn)
    {
        // Pausing also needs timeScale exactly 1, so a click while a panel has already frozen time
        // is ignored.
        if (btn.gameObject.name ==PauseButton.name && Time.timeScale == 1f)
        {
            PauseMethod();
        }

        else if (btn.gameObject.name == Resume_pause.name)
        {
            ResumeMethod();
        }

        else if (btn.gameObject.name == Home_pause.name)
        {
            Application.LoadLevel(0);
            PlayerPrefs.SetInt("MainMenuePanleActive", 1);
            AdsScript.Instance._ADUnityShow();
        }

        else if (btn.gameObject.name == replay_pause.name)
        {
			Loadlevel();
            PausePanel.SetActive(false);

        }
		
		
        else if (btn.gameObject.name == Retry_LevelFail.name)
        {
            Loadlevel();
            levelFailPanel.SetActive(false);
        }

        else if (btn.gameObject.name == Home_LevelFail.name)
        {
            AdsScript.Instance._ADUnityShow();
            PlayerPrefs.SetInt("MainMenuePanleActive", 1);
            Application.LoadLevel(0);
            }
			

        else if (btn.gameObject.name == Replay_LevelUP.name)
        {
            Loadlevel();
            levelUpPanel.SetActive(false);
        }

        else if (btn.gameObject.name == Home_LevelUP.name)
        {
            AdsScript.Instance._ADUnityShow();
            Application.LoadLevel(0);

            //LeveltoUnlock

            if (PlayerPrefs.GetInt("LeveltoUnlock") <= LevelNumber)
            {
                PlayerPrefs.SetInt("LeveltoUnlock", PlayerPrefs.GetInt("LeveltoUnlock") + 1);
            }
        }
        else if (btn.gameObject.name == Next_LevelUP.name)
        {
            LoadingPanel.SetActive(true);
            PlayerPrefs.SetInt("MainMenuePanleActive", 0);
            // LevelNumber the field still holds the level just finished, because only Update
            // re-reads the pref, so the unlock check below compares against that level.
            PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);

            //LeveltoUnlock
            if (PlayerPrefs.GetInt("LeveltoUnlock") <= LevelNumber)
            {
                PlayerPrefs.SetInt("LeveltoUnlock", PlayerPrefs.GetInt("LeveltoUnlock") + 1);
            }

                Application.LoadLevel(1);
            levelUpPanel.SetActive(false);
            _GameManagerScript.Next_Level = true;

        }

    }//MyClick

	
	
	
    public void LevelFail()
    {
        // A fail reported while time is already stopped, under a pause or another panel, is
        // dropped; otherwise the panel opens half a second later.
        if (Time.timeScale != 0)
        {
            Invoke("LevelFailPanelActive", 0.5f);
        }
        else
        {
            return;
        }
    }

    public void LevelFailPanelActive()
    {

        AdsScript.Instance._ADShowAdColony();
        // Unlike the level-up panel, the fail panel also pauses the bus rigidbody.
        _BusPauseScript.pause = true;
        StopSound = true;
        Time.timeScale = 0;
        levelFailPanel.SetActive(true);
        PauseButton.SetActive(false);
        GameplayUI.SetActive(false);
        if (gameObject.GetComponent<EVP.SteeringWhele>().enabled == true)
        {
            gameObject.GetComponent<EVP.SteeringWhele>().enabled = false;
        }
        else if (gameObject.GetComponent<EVP.SteeringWhele>().enabled == false)
        {
            return;
        }
    }

    public void LevelUP()
    {
        // The level-up panel opens two seconds after the call, through Invoke by method name.
        Invoke("LevelUPPanelActive", 2.0f);
    }

    public void LevelUPPanelActive()
    {       
        AdsScript.Instance._ADUnityShow();
        StopSound = true;
        Time.timeScale = 0;
        levelUpPanel.SetActive(true);
        PauseButton.SetActive(false);
        GameplayUI.SetActive(false);
        if (gameObject.GetComponent<EVP.SteeringWhele>().enabled == true)
        {
            gameObject.GetComponent<EVP.SteeringWhele>().enabled = false;
        }
        else if (gameObject.GetComponent<EVP.SteeringWhele>().enabled == false)
        {
            return;
        }
    }
	public void PauseMethod()
    {
        AdsScript.Instance._ADChartboostInterstialShow();
        _BusPauseScript.pause = true;
        StopSound = true;
        // Time is frozen only if it was running at normal speed, so other timeScale values are
        // left as they are.
        if (Time.timeScale == 1f)
        {
            Time.timeScale = 0;
        }
        PausePanel.SetActive(true);
        PauseButton.SetActive(false);
        GameplayUI.SetActive(false);
        if (gameObject.GetComponent<EVP.SteeringWhele>().enabled == true)
        {
            gameObject.GetComponent<EVP.SteeringWhele>().enabled = false;
        }
        else if (gameObject.GetComponent<EVP.SteeringWhele>().enabled == false)
        {
            return;
        }
    }
    public void ResumeMethod()
    {
        StopSound = false;
        Time.timeScale = 1;
        _BusPauseScript.pause = false;
        PausePanel.SetActive(false);
        PauseButton.SetActive(true);
        GameplayUI.SetActive(true);
        //StartControle
        if (PlayerPrefs.GetInt("ControleOption") == 1)
        {
            gameObject.GetComponent<EVP.SteeringWhele>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("ControleOption") == 0)
        {
            return;
        }
    }


}
