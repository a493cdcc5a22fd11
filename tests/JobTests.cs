/*
 * Runs the game end to end through the Play helpers. Each test opens a scene with chosen prefs,
 * types click, press, drag, move, send and wait commands, then checks which objects are active,
 * what prefs and labels hold and what was printed to the console. Scene 0 holds the menus and
 * level select, and scene 1 the driving level with its HUD, bus, timer and traffic. Tests share
 * static state such as ScoreController and Time.timeScale, so Open resets it before each scene and
 * parallel test runs are disabled for the assembly.
 */
using EVP;
using UnityEngine;
using Xunit;
using static Play;

// One test a job of the game.
public class JobTests
{
	[Fact]
	public void MainMenuOpensModesStorePagesExitAndShowsCash ()
	{
		Open (0);
		// Set after Open, because Open zeroes totalScore; the CashLabel assertion below expects
		// exactly this value.
		ScoreController.totalScore = 40;
		// Printed captures console output during the click and the short wait, so the ad request
		// is checked through the logged text rather than through a shown ad.
		Assert.Contains ("ad asked for", Printed ("click PlayButton", "wait 0.02"));
		Assert.False (Shown ("MainMenuePanel"));
		Assert.Equal ("40", Get<UILabel> ("CashLabel").text);
		Do ("click CareerModeButton");
		Assert.True (Shown ("LevelSelecPanel"));
		Assert.False (Shown ("Mode_SlectionPanel"));
		// Choosing career mode stores 1 under MOdeSlection; the free-mode run at the end checks
		// that it goes back to 0.
		Assert.Equal (1, Pref ("MOdeSlection"));

		// Reopened so the store links and exit flow start from a fresh main menu.
		Open (0);
		string pages = Printed ("click MoreGamesButton", "click RateUsButton");
		// Only the URL prefixes are checked, so the exact store page ids can change without
		// breaking the test.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer", pages);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details", pages);
		// The escape key needs a frame to be read, hence the wait before the exit window check.
		Do ("key escape", "wait 0.02");
		Assert.True (Shown ("ExitWindow"));
		Do ("click NoBUtton");
		Assert.False (Shown ("ExitWindow"));
		Do ("click ExitButton", "click YesButton");
		// Open clears EngineHost.quitting, so true here can come only from the Yes click.
		Assert.True (EngineHost.quitting);

		// Starts with MOdeSlection at 1 so that picking free mode must overwrite it with 0.
		Open (0, ("MOdeSlection", 1));
		Do ("click PlayButton", "click FreeModeButton", "wait 0.02");
		Assert.NotNull (Find ("Bus"));
		Assert.Equal (0, Pref ("MOdeSlection"));
	}

	[Fact]
	public void LevelSelectShowsUnlockedStoresChoiceSwitchesPanelsAndDrives ()
	{
		// LeveltoUnlock 2 opens levels 1 and 2, while level 3 stays hidden behind its lock.
		Open (0, ("LeveltoUnlock", 2));
		Do ("click PlayButton", "click CareerModeButton", "click L2Button");
		Assert.False (Shown ("Lock2"));
		Assert.False (Shown ("L3Button"));
		Assert.Equal (2, Pref ("LevelNumber"));
		// The selection marker moves onto the button that was clicked.
		Assert.Equal (Find ("L2Button").transform.position, Find ("SelectedButton_1").transform.position);
		// NextPanel_Btn hides itself once the second panel shows; BackHomeButton then steps back
		// one panel at a time, first to Panel_1 and then to the main menu.
		Do ("click NextPanel_Btn");
		Assert.True (Shown ("Panel_2"));
		Assert.False (Shown ("NextPanel_Btn"));
		Do ("click BackHomeButton");
		Assert.True (Shown ("Panel_1"));
		Do ("click BackHomeButton");
		Assert.True (Shown ("MainMenuePanel"));
		Assert.False (Shown ("LevelSelecPanel"));
		Do ("click PlayButton", "click CareerModeButton", "click DriveButton");
		// Drive shows the loading panel at once, and the bus exists only after the wait lets the
		// load finish.
		Assert.True (Shown ("Loading_panel"));
		Do ("wait 0.04");
		Assert.NotNull (Find ("Bus"));
	}

	[Fact]
	public void LoadingBarShowsTheLoadsProgress ()
	{
		Open (0);
		Do ("click PlayButton", "click CareerModeButton", "click DriveButton");
		UISlider bar = Get<UISlider> ("LoadingBar");
		Do ("wait 0.02");
		// After one wait the bar reads 0.9, and after the next the level scene has loaded.
		Assert.Equal (0.9f, bar.value);
		Do ("wait 0.02");
		Assert.NotNull (Find ("Bus"));
	}

	[Fact]
	public void ControlChooserFreezesPlayUntilChosenThenReusesTheChoice ()
	{
		// Open clears all prefs, so no ControleOption is saved; the control chooser therefore
		// appears, with time and the bus frozen.
		Open (1, ("MOdeSlection", 1), ("LevelNumber", 1));
		Assert.True (Shown ("ControlePanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Get<RigidbodyPause> ("Bus").pause);
		// Choosing the steering wheel stores 1 under ControleOption, hides the arrow controls and
		// restarts time.
		Do ("click SteeringButton");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("GameplayPanel"));
		Assert.False (Shown ("ArrowControles"));
		Assert.Equal (1, Pref ("ControleOption"));
		// Reloaded directly rather than through Open so the saved choice survives; the chooser
		// must then be skipped and the bus left unpaused.
		Application.LoadLevel (1);
		Do ("wait 0.04");
		Assert.False (Shown ("ControlePanel"));
		Assert.True (Shown ("GameplayPanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get<RigidbodyPause> ("Bus").pause);
	}

	[Fact]
	public void BusControlsSetTheVehiclesInput ()
	{
		Level (1);
		VehicleStandardInput input = Get<VehicleStandardInput> ("Bus");
		// The throttle ramps rather than jumping: holding it for 0.5 s gives 0.4 to 0.5, and
		// releasing it for 0.2 s lets it fall back to about 0.3.
		Do ("press RacePaddle", "wait 0.5");
		Assert.InRange (input.ForwardValue, 0.4f, 0.5f);
		Do ("release RacePaddle", "wait 0.2");
		Assert.InRange (input.ForwardValue, 0.25f, 0.35f);
		Do ("press LeftPaddle", "wait 0.5");
		// Left steering is positive and right steering negative, each ramping to about half after
		// half a second.
		Assert.InRange (input.Steervalue, 0.4f, 0.6f);
		Do ("release LeftPaddle", "press RighPaddle", "wait 0.5");
		Assert.InRange (input.Steervalue, -0.6f, -0.4f);
		// Brake zeroes steering and sets BrakeValue to 1 at once, with no ramp.
		Do ("release RighPaddle", "press BrakePaddle");
		Assert.Equal (0, input.Steervalue);
		Assert.Equal (1, input.BrakeValue);
		Do ("release BrakePaddle", "press SironButton");
		Assert.Equal (0, input.BrakeValue);
		Assert.True (Shown ("SironSound"));
		// Dragging the gear slider down selects reverse, so the throttle then drives BackwardValue
		// and the reverse sound plays; dragging it up returns to forward.
		Do ("release SironButton", "drag GearSlider -80", "press RacePaddle", "wait 0.04");
		Assert.False (Shown ("SironSound"));
		Assert.Equal (1, input.BackwardValue);
		Assert.True (Shown ("RevesrSound"));
		Do ("drag GearSlider 80", "wait 0.04");
		Assert.Equal (0, input.BackwardValue);
		Assert.False (Shown ("RevesrSound"));
		// The stop is at the origin; the stop clip must play exactly once, so splitting on the
		// phrase gives two parts.
		string arrival = Printed ("move Bus 0 0 0", "wait 0.5");
		Assert.Equal (2, arrival.Split ("plays StopClip").Length);
		Do ("click CameraButton");
		Assert.Equal (VehicleCameraController.Mode.Driver, Get<VehicleCameraController> ("Camera").mode);
	}

	[Fact]
	public void SteeringWheelSteersWhenChosenAndTheBusWheelFollows ()
	{
		Open (1, ("MOdeSlection", 1), ("LevelNumber", 1));
		// A drag of -50 on the wheel gives Steervalue 0.5, turns the UI wheel to 45 and the bus's
		// own wheel to -105, checked to three decimals; releasing re-centres the input.
		Do ("click SteeringButton", "drag SteeringWheel -50", "wait 0.04");
		Assert.Equal (0.5f, Get<VehicleStandardInput> ("Bus").Steervalue);
		Assert.Equal (45, Find ("SteeringWheel").transform.localEulerAngles.z);
		Assert.Equal (-105, Find ("BusSteeringWheel").transform.localEulerAngles.z, 3);
		Do ("release SteeringWheel");
		Assert.Equal (0, Get<VehicleStandardInput> ("Bus").Steervalue);

		Open (1, ("MOdeSlection", 1), ("LevelNumber", 1));
		// With arrow controls chosen instead, dragging the wheel leaves steering at 0.
		Do ("click ArrowButton", "drag SteeringWheel -50");
		Assert.Equal (0, Get<VehicleStandardInput> ("Bus").Steervalue);
	}

	[Fact]
	public void LevelSetUpPlacesTheBusForCareerNextLevelAndFreeMode ()
	{
		// Career level N puts the bus on StartN and shows only that level's content; Next Level
		// moves it to the following start.
		Level (3);
		Assert.Equal (Find ("Start3").transform.position, Find ("Bus").transform.position);
		Assert.True (Shown ("Level3Content"));
		Do ("send UIController LevelUPPanelActive", "click NextLevelButton", "wait 0.04");
		Assert.Equal (Find ("Start4").transform.position, Find ("Bus").transform.position);
		Assert.True (Shown ("Level4Content"));

		// After a short wait, level 11 switches MOdeSlection to 0 and places the bus on one of the
		// free-mode player positions.
		Level (11);
		Do ("wait 0.04");
		Assert.Equal (0, Pref ("MOdeSlection"));
		Assert.Contains (Find ("GameManager").GetComponent<playerPositionHoldar> ().PlayerPositions, p => p.position.Equals (Find ("Bus").transform.position));

		// In free mode the career level content stays hidden.
		Level (1, ("MOdeSlection", 0));
		Assert.False (Shown ("Level1Content"));

		// Level 1 clears after five LevelUp messages, and the panel appears only after a delay of
		// about two seconds.
		Level (1);
		for (int i = 0; i < 5; i++)
			Do ("send GameManager LevelUp");
		Do ("wait 2.1");
		Assert.True (Shown ("LevelUpPanel"));
	}

	[Fact]
	public void PassengersBoardAtTheStopAndTheLastDropOffClearsTheLevel ()
	{
		Level (1);
		// Reaching the stop at the origin fills the bus; driving on to z 100 drops the passengers
		// and adds 30, and the level-up panel follows about two seconds later.
		Do ("move Bus 0 0 0", "wait 0.04");
		Assert.True (Get<GameController> ("GameManager").BusFull);
		Do ("move Bus 0 0 100", "wait 0.04");
		Assert.Equal (30, ScoreController.score);
		Assert.False (Shown ("LevelUpPanel"));
		Do ("wait 2");
		Assert.True (Shown ("LevelUpPanel"));
	}

	[Fact]
	public void TimerCountsDownHoldsAndFailsTheLevelAtZero ()
	{
		Level (1);
		Do ("wait 0.5");
		// Half a second in, the label already reads 1:59.
		Assert.Equal ("1:59", Get<UILabel> ("TimerLabel").text);
		Timer timer = Get<Timer> ("Timer");
		Do ("click PauseButton");
		float left = timer.timeLeft;
		// timeScale is forced back to 1 so that a held timeLeft shows the pause itself stops the
		// countdown, not just stopped time.
		Time.timeScale = 1;
		Do ("wait 0.5");
		Assert.Equal (left, timer.timeLeft);
		// After resuming, a bus at z 100 still holds the timer; moving it to z -50 lets the
		// countdown run again.
		Do ("click ResumeButton", "move Bus 0 0 100", "wait 0.5");
		Assert.Equal (left, timer.timeLeft);
		Do ("move Bus 0 0 -50", "wait 0.04");
		// With 0.1 s left, the fail panel is still hidden after 0.3 s and shown after 0.7 s, so
		// failing follows zero only after a delay.
		timer.timeLeft = 0.1f;
		Do ("wait 0.3");
		Assert.False (Shown ("LevelFailPanel"));
		Do ("wait 0.4");
		Assert.True (Shown ("LevelFailPanel"));
	}

	[Fact]
	public void HudShowsScoreAndMusicAndRunsPauseFailAndClearPanels ()
	{
		Level (1);
		// The level music is the AudioSource on UIController; pause stops it and resume restarts
		// it.
		AudioSource music = Get<AudioSource> ("UIController");
		ScoreController.AddScore (20);
		Do ("wait 0.04");
		Assert.Equal ("20", Get<UILabel> ("ScoreLabel").text);
		Assert.True (music.isPlaying);
		Do ("click PauseButton", "wait 0.04");
		Assert.True (Shown ("PausePanel"));
		Assert.False (music.isPlaying);
		Do ("click ResumeButton", "wait 0.04");
		Assert.True (music.isPlaying);
		Assert.False (Shown ("PausePanel"));
		GameObject bus = Find ("Bus");
		// A replay is detected by Find returning a different bus object after the reload.
		Do ("click PauseButton", "click PauseReplayButton", "wait 0.06");
		Assert.NotSame (bus, Find ("Bus"));
		Do ("click PauseButton", "click PauseHomeButton", "wait 0.02");
		Assert.NotNull (Find ("MainMenuePanel"));
		Assert.Equal (1, Pref ("MainMenuePanleActive"));

		Level (1);
		bus = Find ("Bus");
		// The fail and clear panels are opened by sending the UIController message directly,
		// without playing to a real fail or clear.
		Do ("send UIController LevelFailPanelActive", "click RetryButton", "wait 0.06");
		Assert.NotSame (bus, Find ("Bus"));
		Do ("send UIController LevelFailPanelActive", "click LevelFailHomeButton", "wait 0.02");
		Assert.NotNull (Find ("MainMenuePanel"));

		Level (1);
		bus = Find ("Bus");
		Do ("send UIController LevelUPPanelActive", "click LevelUpReplayButton", "wait 0.06");
		Assert.NotSame (bus, Find ("Bus"));
		// Next from level 1 raises both the unlocked level and the chosen level to 2.
		Do ("send UIController LevelUPPanelActive", "click NextLevelButton");
		Assert.Equal (2, Pref ("LeveltoUnlock"));
		Assert.Equal (2, Pref ("LevelNumber"));
	}

	[Fact]
	public void TrafficVanHaltsWhileSomethingIsAhead ()
	{
		// The van's wheel spins while it follows its spline; a bus ahead of it pauses the spline
		// and freezes the spin, and moving the bus away resumes it.
		Level (1);
		Do ("wait 0.1");
		float spun = Find ("VanWheel1").transform.eulerAngles.x;
		Assert.NotEqual (0, spun);
		Do ("move Bus 100 0 10", "wait 0.1");
		Assert.True (Get<SWS.splineMove> ("TrafficVan").paused);
		spun = Find ("VanWheel1").transform.eulerAngles.x;
		Do ("wait 0.1");
		Assert.Equal (spun, Find ("VanWheel1").transform.eulerAngles.x);
		Do ("move Bus 100 0 -50", "wait 0.04");
		Assert.False (Get<SWS.splineMove> ("TrafficVan").paused);
	}

	[Fact]
	public void AdButtonsInitialiseUnityAdsAndShowAnAd ()
	{
		// Loads the menu without Open, so prefs are not reset; the wait captures the startup log,
		// where the ads initialisation is printed.
		Application.LoadLevel (0);
		string started = Printed ("wait 0.04");
		Assert.Contains ("Advertisement.Initialize", started);
		Assert.Contains ("Advertisement.Show", Printed ("click UnityAdsButton"));
		Assert.Contains ("Advertisement.Show", Printed ("click AdButton"));
	}
}
