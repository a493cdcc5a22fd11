// The example plays the engine's part for the game's scripts: it builds scene 0 (the menu) and
// scene 1 (gameplay) from the game's components, as the scene files would, runs frames of 0.02 s
// and reads typed commands, one a line (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using EVP;

/// <summary>
/// Registers the two scene builders before Main runs. Main then asks for scene 0 and runs frames.
/// Each typed line goes through Command, which drives the same EngineHost frames through Wait.
/// Scene objects live in EngineHost.Objects, so Find and the show commands see only the current
/// scene.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds of game time per frame before timeScale. Wait turns a duration into a whole number
	/// of frames of this length.
	/// </summary>
	public const float Step = 0.02f;
	/// <summary>
	/// The bus's layer. The van's raycast mask in BuildGameplay is 1 &lt;&lt; 8, so its rays can
	/// hit only colliders on this layer, and the bus's is the only one.
	/// </summary>
	public const int BusLayer = 8;
	/// <summary>
	/// The PlayerPrefs keys that prefs prints, in this order, followed by Level_1 to Level_10. A
	/// key never set prints 0.
	/// </summary>
	static readonly string[] Keys = new[] { "MOdeSlection", "LevelNumber", "LeveltoUnlock", "DontRepeate", "ShowOnce", "ControleOption",
		"Music", "MainMenuePanleActive", "Targetpoints" }.Concat (Enumerable.Range (1, 10).Select (i => "Level_" + i)).ToArray ();

	static Program ()
	{
		EngineHost.Scenes[0] = BuildMenu;
		EngineHost.Scenes[1] = BuildGameplay;
	}

	/// <summary>
	/// LoadLevel only schedules scene 0 for the end of the next frame. The first of the two frames
	/// therefore builds the menu, and the second sends OnEnable, Start and Update to its scripts.
	/// Reading stops at the end of input, at a "quit" line, or once a script has called
	/// Application.Quit.
	/// </summary>
	public static void Main ()
	{
		Application.LoadLevel (0);
		Wait (2 * Step);
		string line;
		while (!EngineHost.quitting && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Command (line);
	}

	public static void Command (string line)
	{
		// Removing empty entries lets a command carry extra spaces. A blank line gives no words
		// and falls to the empty case.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// For every command except wait and key, the second word is an object name. A name that
		// matches no object in the current scene is reported here, so no handler below can get
		// null from Find.
		if (w.Length > 1 && w[0] != "wait" && w[0] != "key" && Find (w[1]) == null) {
			Console.WriteLine ("no object " + w[1]);
			return;
		}
		try {
			switch (w.Length == 0 ? "" : w[0]) {
			case "": break;
			case "click": Send (w[1], "OnClick", null); break;
			case "press": Send (w[1], "OnPress", true); break;
			case "release": Send (w[1], "OnPress", false); break;
			// Only the sideways part of a drag is sent, in pixels. For example, drag SteeringWheel
			// -50 sets the steer value to 0 - (-50 / 100) = 0.5, half lock to the left.
			case "drag": Send (w[1], "OnDrag", new Vector2 (Number (w[2]), 0)); break;
			case "send": Send (w[1], w[2], null); break;
			// Only escape is known; any other key name falls to the default. The key is held for
			// the next frame only, so a wait must follow before a script's GetKeyDown sees it.
			case "key" when w[1] == "escape": EngineHost.HoldKey (KeyCode.Escape); break;
			// Triggers are checked only inside a frame with a positive deltaTime. So "move Bus 0 0
			// 0" fires the bus stop's OnTriggerEnter at the next wait, not here.
			case "move": Find (w[1]).transform.position = new Vector3 (Number (w[2]), Number (w[3]), Number (w[4])); break;
			case "wait": Wait (Number (w[1])); break;
			case "show" when w.Length == 1: ShowAll (); break;
			case "show": Show (Find (w[1])); break;
			case "prefs": Console.WriteLine (string.Join (" ", Keys.Select (k => k + "=" + PlayerPrefs.GetInt (k)))); break;
			default: Console.WriteLine ("unknown command: " + line); break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine ("not understood: " + line);
		}
	}

	/// <summary>
	/// Matches the exact name over every object of the current scene, shown or hidden. When names
	/// repeat, the first one created wins.
	/// </summary>
	public static GameObject Find (string name)
	{
		return EngineHost.Objects.FirstOrDefault (g => g.name == name);
	}

	/// <summary>
	/// Rounds to whole frames. A wait of 0.1 runs 5 frames, but 0.01 gives 0.5, which Math.Round
	/// takes to 0, so no frame runs. It also stops early once the game quits.
	/// </summary>
	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / Step) && !EngineHost.quitting; i++)
			EngineHost.Frame (Step);
	}

	static float Number (string text)
	{
		// Invariant culture, so the decimal separator is '.' on any machine.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// What NGUI's camera sends to a touched object; it touches only shown objects.
	static void Send (string name, string message, object value)
	{
		// Find cannot give null here, because Command has already checked the name.
		GameObject go = Find (name);
		if (!go.activeInHierarchy)
			Console.WriteLine (name + " is hidden");
		else
			go.SendMessage (message, value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Only objects shown in the hierarchy are listed. A label adds its text in quotes and a slider
	/// adds its value; the gear slider, once shown, prints as "GearSlider 1".
	/// </summary>
	static void ShowAll ()
	{
		foreach (GameObject go in EngineHost.Objects.Where (g => g.activeInHierarchy)) {
			UILabel label = go.GetComponent<UILabel> ();
			UISlider slider = go.GetComponent<UISlider> ();
			Console.WriteLine (go.name + (label != null ? " \"" + label.text + "\"" : "") + (slider != null ? " " + slider.value.ToString (CultureInfo.InvariantCulture) : ""));
		}
	}

	/// <summary>
	/// Transforms and colliders are not Behaviours, so only the position and angles line covers
	/// them.
	/// </summary>
	static void Show (GameObject go)
	{
		Console.WriteLine (go.name + (go.activeInHierarchy ? "" : " (hidden)") + " at " + go.transform.position + ", angles " + go.transform.eulerAngles);
		foreach (Behaviour c in go.GetComponents<Behaviour> ().Where (c => !(c is UIEventListener))) {
			// DeclaredOnly keeps inherited members such as enabled out of the list; enabled
			// appears as "(disabled)" instead.
			var values = c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select (f => (f.Name, f.GetValue (c)))
				.Concat (c.GetType ().GetProperties (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select (p => (p.Name, p.GetValue (c))));
			Console.WriteLine ("  " + c.GetType ().Name + (c.enabled ? "" : " (disabled)") + ": " + string.Join (", ", values.Select (v => v.Item1 + "=" + Text (v.Item2))));
		}
	}

	/// <summary>
	/// Engine objects print by name, or by type name when unnamed, since components here carry no
	/// name. Arrays print by length, as "[10]". Anything else prints in invariant culture, so null
	/// prints as an empty string.
	/// </summary>
	static string Text (object value)
	{
		UnityEngine.Object o = value as UnityEngine.Object;
		Array array = value as Array;
		return o != null ? o.name ?? o.GetType ().Name : array != null ? "[" + array.Length + "]" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The parent matters only for activeInHierarchy. An object created with shown false, or under
	/// a hidden parent, gets no OnEnable, Start or Update until it is shown.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, bool shown = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent != null ? parent.transform : null;
		go.SetActive (shown);
		return go;
	}

	/// <summary>
	/// A bare trigger sphere of radius 3, named and tagged alike, on layer 0. The bus's radius-2
	/// collider touches it while the centres are under 5 apart, so the bus at z 4.9 is inside a
	/// stop at z 0.
	/// </summary>
	static GameObject Trigger (string tag, float z)
	{
		GameObject go = Obj (tag, null);
		go.tag = tag;
		go.transform.position = new Vector3 (0, 0, z);
		Collider area = go.AddComponent<Collider> ();
		area.isTrigger = true;
		area.radius = 3;
		return go;
	}

	static void Set (object target, string field, object value)
	{
		// The name must match a public instance field exactly; otherwise GetField gives null and
		// this line throws NullReferenceException.
		target.GetType ().GetField (field).SetValue (target, value);
	}

	/// <summary>
	/// Both menu scripts sit on one object and share the main panel and the level panel.
	/// ExitWindow, the mode panel, the level panel and the loading panel start hidden.
	/// </summary>
	public static void BuildMenu ()
	{
		GameObject root = Obj ("MenuController", null);
		MainManueController menu = root.AddComponent<MainManueController> ();
		levelSlectUI levels = root.AddComponent<levelSlectUI> ();

		menu.MainMenuePanel = levels.MainManuePanel = Obj ("MainMenuePanel", null);
		foreach (string button in new[] { "PlayButton", "MoreGamesButton", "RateUsButton", "ExitButton" })
			Set (menu, button, Obj (button, menu.MainMenuePanel));
		menu.TotalCashLabel = Obj ("CashLabel", menu.MainMenuePanel).AddComponent<UILabel> ();
		menu.ExitWindow = Obj ("ExitWindow", null, false);
		menu.YesButton = Obj ("YesButton", menu.ExitWindow);
		menu.NoBUtton = Obj ("NoBUtton", menu.ExitWindow);
		menu.Mode_SlectionPanel = Obj ("Mode_SlectionPanel", null, false);
		menu.CareerModeButton = Obj ("CareerModeButton", menu.Mode_SlectionPanel);
		menu.FreeModeButton = Obj ("FreeModeButton", menu.Mode_SlectionPanel);

		menu.LevelSelectionPanel = levels.LevelSelecPanel = Obj ("LevelSelecPanel", null, false);
		levels.Panel_1 = Obj ("Panel_1", levels.LevelSelecPanel);
		levels.Panel_2 = Obj ("Panel_2", levels.LevelSelecPanel, false);
		// Buttons 1 to 6 go on Panel_1 and 7 to 10 on Panel_2, and only L1Button starts shown.
		// Each button from 2 on gets a shown Lock of the same number on its panel; for example, i
		// = 7 gives L7Button at x 7 and Lock7 under Panel_2.
		for (int i = 1; i <= 10; i++) {
			GameObject panel = i <= 6 ? levels.Panel_1 : levels.Panel_2;
			GameObject button = Obj ("L" + i + "Button", panel, i == 1);
			button.transform.position = new Vector3 (i, 0, 0);
			Set (levels, button.name, button);
			if (i > 1)
				Set (levels, "Lock" + i, Obj ("Lock" + i, panel));
		}
		levels.SelectedButton_1 = Obj ("SelectedButton_1", levels.Panel_1);
		// Each selection marker starts on its panel's first button, so SelectedButton_1 is at x 1
		// and SelectedButton_2 at x 7.
		levels.SelectedButton_1.transform.position = levels.L1Button.transform.position;
		levels.SelectedButton_2 = Obj ("SelectedButton_2", levels.Panel_2);
		levels.SelectedButton_2.transform.position = levels.L7Button.transform.position;
		levels.NextPanel_Btn = Obj ("NextPanel_Btn", levels.LevelSelecPanel);
		levels.DriveButton = Obj ("DriveButton", levels.LevelSelecPanel);
		levels.BackHomeButton = Obj ("BackHomeButton", levels.LevelSelecPanel);
		levels._TotalCashLabel = Obj ("LevelCashLabel", levels.LevelSelecPanel).AddComponent<UILabel> ();

		levels.Loading_panel = Obj ("Loading_panel", null, false);
		levels.Loading_panel.AddComponent<laodingScene> ()._SliderValue = Obj ("LoadingBar", levels.Loading_panel).AddComponent<UISlider> ();

		GameObject unityAds = Obj ("UnityAdsButton", null);
		unityAds.AddComponent<UnityAdsTest> ()._ASDsButton = unityAds;
		GameObject ad = Obj ("AdButton", null);
		ad.AddComponent<adcontroller> ().AddButton = ad;
	}

	/// <summary>
	/// The bus carries the vehicle scripts and a radius-2 collider on BusLayer, with a bus stop at
	/// z 0 and a drop point at z 100. The ScoreController and UIController tags let scripts reach
	/// those objects through FindGameObjectWithTag.
	/// </summary>
	public static void BuildGameplay ()
	{
		GameObject bus = Obj ("Bus", null);
		bus.layer = BusLayer;
		bus.AddComponent<VehicleController> ();
		VehicleStandardInput input = bus.AddComponent<VehicleStandardInput> ();
		bus.AddComponent<VehicleVisuals> ().steeringWheel = Obj ("BusSteeringWheel", bus).transform;
		RigidbodyPause pause = bus.AddComponent<RigidbodyPause> ();
		BusStopAction stops = bus.AddComponent<BusStopAction> ();
		bus.AddComponent<Collider> ().radius = 2;
		Obj ("Camera", null).AddComponent<VehicleCameraController> ();
		Trigger ("BusStop", 0);
		Trigger ("DropPoint", 100);

		GameObject manager = Obj ("GameManager", null);
		playerPositionHoldar holder = manager.AddComponent<playerPositionHoldar> ();
		stops._GameController = manager.AddComponent<GameController> ();
		holder.Player = bus;
		holder.PlayerPositions = new Transform[10];
		holder.LevelScontent = new GameObject[10];
		// Start point i + 1 sits at x 10(i + 1), z -100, turned 10i degrees, so Start3 is at (30,
		// 0, -100) facing 20 degrees. Level contents all start hidden.
		for (int i = 0; i < 10; i++) {
			holder.PlayerPositions[i] = Obj ("Start" + (i + 1), manager).transform;
			holder.PlayerPositions[i].position = new Vector3 (10 * (i + 1), 0, -100);
			holder.PlayerPositions[i].eulerAngles = new Vector3 (0, 10 * i, 0);
			holder.LevelScontent[i] = Obj ("Level" + (i + 1) + "Content", manager, false);
		}
		GameObject score = Obj ("ScoreController", null);
		score.tag = "ScoreController";
		score.AddComponent<ScoreController> ();

		GameObject ui = Obj ("UIController", null);
		ui.tag = "UIController";
		GameplayUIController hud = ui.AddComponent<GameplayUIController> ();
		ControleOption controls = ui.AddComponent<ControleOption> ();
		SteeringWhele wheel = ui.AddComponent<SteeringWhele> ();
		ui.AddComponent<AudioSource> ();
		holder.GameplayController = ui;
		hud.GameManager = manager;
		// The bus's one RigidbodyPause is shared by the HUD, the control options, the bus input
		// and the timer, so a pause set by any of them is seen by all.
		hud._BusPauseScript = controls._RigidbodyPause = pause;
		hud.PauseButton = Obj ("PauseButton", ui);
		hud.PausePanel = Obj ("PausePanel", ui, false);
		hud.Home_pause = Obj ("PauseHomeButton", hud.PausePanel);
		hud.Resume_pause = Obj ("ResumeButton", hud.PausePanel);
		hud.replay_pause = Obj ("PauseReplayButton", hud.PausePanel);
		hud.levelUpPanel = Obj ("LevelUpPanel", ui, false);
		hud.Home_LevelUP = Obj ("LevelUpHomeButton", hud.levelUpPanel);
		hud.Next_LevelUP = Obj ("NextLevelButton", hud.levelUpPanel);
		hud.Replay_LevelUP = Obj ("LevelUpReplayButton", hud.levelUpPanel);
		hud.levelFailPanel = Obj ("LevelFailPanel", ui, false);
		hud.Home_LevelFail = Obj ("LevelFailHomeButton", hud.levelFailPanel);
		hud.Retry_LevelFail = Obj ("RetryButton", hud.levelFailPanel);
		hud.LoadingPanel = Obj ("LoadingPanel", ui, false);
		controls.ControlePanel = Obj ("ControlePanel", ui, false);
		controls.SteeringButton = Obj ("SteeringButton", controls.ControlePanel);
		controls.ArrowButton = Obj ("ArrowButton", controls.ControlePanel);
		controls.ArrowControles = Obj ("ArrowControles", ui, false);
		// GameplayPanel starts hidden, so the score label, steering wheel, pedals and gear slider
		// on it report "is hidden" to clicks until a script shows the panel.
		GameObject panel = hud.GameplayUI = controls.GameplayPanel = Obj ("GameplayPanel", ui, false);
		hud._ScoreLabel = Obj ("ScoreLabel", panel).AddComponent<UILabel> ();
		wheel.Wheel = Obj ("SteeringWheel", panel);
		wheel._VehicleStandardInput = input;

		GameObject driver = Obj ("BusInput", null);
		GenralBusInput drive = driver.AddComponent<GenralBusInput> ();
		drive.VehicleController = bus;
		drive._RigidBodyPause = pause;
		drive._BusStopAction = stops;
		foreach (string button in new[] { "RacePaddle", "BrakePaddle", "ReverseButton", "SironButton" })
			Set (drive, button, Obj (button, panel));
		drive.CamerachangeButton = Obj ("CameraButton", panel);
		drive.LeftPaddle = Obj ("LeftPaddle", controls.ArrowControles);
		drive.RighPaddle = Obj ("RighPaddle", controls.ArrowControles);
		drive._GearMode = Obj ("GearSlider", panel).AddComponent<UISlider> ();
		// A slider drag keeps the value within 0 to 1, so the gear starts at the top of that
		// range.
		drive._GearMode.value = 1;
		drive.SironSound = Obj ("SironSound", driver, false);
		drive.RevesrSound = Obj ("RevesrSound", driver, false);
		drive.BrakeSound = driver.AddComponent<AudioSource> ();
		// Named so the brake source on BusInput prints "BusInput plays StopClip" when the clip is
		// played.
		drive._StopAudioClip = new AudioClip { name = "StopClip" };

		Timer timer = Obj ("Timer", null).AddComponent<Timer> ();
		timer._TimerLabel = Obj ("TimerLabel", panel).AddComponent<UILabel> ();
		timer._BusStopAction = stops;
		timer._RigidbodyPause = pause;

		GameObject van = Obj ("TrafficVan", null);
		van.transform.position = new Vector3 (100, 0, 0);
		SmartRaycast rays = van.AddComponent<SmartRaycast> ();
		// Only layer 8 is in the mask, so the triggers and any other layer-0 colliders are never
		// hit.
		rays.raycastLayers = 1 << BusLayer;
		rays.TrafficVan = new SmartRaycast.SplineMoveReference { moveRef = van.AddComponent<SWS.splineMove> () };
		rays.Wheels = Enumerable.Range (1, 4).Select (i => Obj ("VanWheel" + i, van)).ToArray ();
		rays.Speed = 10;
	}
}
