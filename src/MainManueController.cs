/*
 * Handles the main menu: Start routes every button to one Myclick handler that matches buttons by
 * GameObject name. Play leads to mode selection, where career mode stores "MOdeSlection" as 1 and
 * opens level selection, while free mode stores 0 and loads scene index 1 directly. The exit
 * button and the Escape key open a confirm window whose Yes quits the application and whose No
 * closes it. Update shows the running cash total.
 */
using UnityEngine;

public class MainManueController : MonoBehaviour
{

    public GameObject PlayButton;
    public GameObject MoreGamesButton;
    public GameObject RateUsButton;
    public GameObject LevelSelectionPanel;
    public GameObject MainMenuePanel;
    string GamePackageName;
	
	public GameObject YesButton;
	public GameObject NoBUtton;
	public GameObject ExitWindow;
	public GameObject ExitButton;
    public GameObject Mode_SlectionPanel;
    public GameObject CareerModeButton;
    public GameObject FreeModeButton;
    public UILabel TotalCashLabel;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(PlayButton).onClick += this.Myclick;
        UIEventListener.Get(MoreGamesButton).onClick += this.Myclick;
        UIEventListener.Get(RateUsButton).onClick += this.Myclick;
        UIEventListener.Get(ExitButton).onClick += this.Myclick;
        UIEventListener.Get(NoBUtton).onClick += this.Myclick;
        UIEventListener.Get(YesButton).onClick += this.Myclick;
        UIEventListener.Get(CareerModeButton).onClick += this.Myclick;
        UIEventListener.Get(FreeModeButton).onClick += this.Myclick;
    }//Start

    public void Myclick(GameObject btn)
    {
        if (btn.gameObject.name == PlayButton.name)
        {
        MainMenuePanel.SetActive(false);
	    Mode_SlectionPanel.SetActive(true);


            // Each Play click requests an interstitial ad as the mode panel opens.
            AdsScript.Instance._ADInterstitialShow();
        }
        else if (btn.gameObject.name == CareerModeButton.name)
        {
            PlayerPrefs.SetInt("MOdeSlection", 1);
            Mode_SlectionPanel.SetActive(false);
            LevelSelectionPanel.SetActive(true);
        }
        else if (btn.gameObject.name == FreeModeButton.name)
        {
            PlayerPrefs.SetInt("MOdeSlection", 0);
            Application.LoadLevel(1);
        }
        else if (btn.gameObject.name == MoreGamesButton.name)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=SelleFen");

        }
		else if (btn.gameObject.name == ExitButton.name)
        {
            ExitWindow.SetActive(true);
            AdsScript.Instance._ADInterstitialShow();
        }
		else if (btn.gameObject.name == YesButton.name)
        {
            ExitWindow.SetActive(false);
            Application.Quit();
        }
			else if (btn.gameObject.name == NoBUtton.name)
        {
            ExitWindow.SetActive(false);
        }

        else if (btn.gameObject.name == RateUsButton.name)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.SelleFen.SpeedBusDriver");

        }
      }//Myclick

    // Update is called once per frame
    void Update()
    {
        // The label reads the static ScoreController.totalScore each frame, so it follows any
        // change made while the menu is open.
        TotalCashLabel.text = string.Empty + ScoreController.totalScore;
		
			// Each Escape press reopens the exit window and requests another interstitial ad, even
			// when the window is already showing.
			if (Input.GetKeyDown(KeyCode.Escape))
		{
            ExitWindow.SetActive(true);
            AdsScript.Instance._ADInterstitialShow();
        }	
    }
    }
