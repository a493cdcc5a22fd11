/*
 * Drives the same scenes and commands as the job tests but aims at boundaries: values that change
 * with the level number, actions ignored while time is stopped, unlocks that must not move
 * backwards, and inputs given in awkward order. Each test opens its own scene through Open or
 * Level, so prefs and static state start cleared.
 */
using EVP;
using UnityEngine;
using Xunit;
using static Play;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void CareerLevelsHaveTheirOwnTargetWhileFreeModeIsFullAtTheFirstPassenger ()
	{
		Level (5);
		// One stop-and-drop run scores 40 on career level 5, while in free mode the same run
		// scores 10 because the bus counts as full after its first passenger.
		Do ("move Bus 0 0 0", "wait 0.04", "move Bus 0 0 100", "wait 0.04");
		Assert.Equal (40, ScoreController.score);
		Level (5, ("MOdeSlection", 0));
		Do ("move Bus 0 0 0", "wait 0.04", "move Bus 0 0 100", "wait 0.04");
		Assert.Equal (10, ScoreController.score);
	}

	[Fact]
	public void TimerPastLevelTenShowsInfinity ()
	{
		Level (11);
		Do ("wait 0.3");
		Assert.Equal ("Infinity", Get<UILabel> ("TimerLabel").text);
	}

	[Fact]
	public void PauseIsHonouredOnlyAtFullSpeedAndAFailIsDroppedWhileTimeIsStopped ()
	{
		// Without a saved control choice, the chooser holds time at 0: the pause click is ignored,
		// and a LevelFail call made now is dropped even after time restarts.
		Open (1, ("MOdeSlection", 1), ("LevelNumber", 1));
		Do ("click PauseButton");
		Assert.False (Shown ("PausePanel"));
		Get<GameplayUIController> ("UIController").LevelFail ();
		Do ("click ArrowButton", "wait 1");
		Assert.False (Shown ("LevelFailPanel"));
	}

	[Fact]
	public void NextAndHomeAfterAClearUnlockOnlyPastTheFurthestLevel ()
	{
		// With LeveltoUnlock at 2, clearing level 2 is at the frontier, so Home raises it to 3;
		// clearing level 1 with 3 already unlocked leaves it at 3 while Next still moves to level
		// 2.
		Level (2, ("DontRepeate", 1), ("LeveltoUnlock", 2));
		Do ("send UIController LevelUPPanelActive", "click LevelUpHomeButton");
		Assert.Equal (3, Pref ("LeveltoUnlock"));
		Level (1, ("DontRepeate", 1), ("LeveltoUnlock", 3));
		Do ("send UIController LevelUPPanelActive", "click NextLevelButton");
		Assert.Equal (3, Pref ("LeveltoUnlock"));
		Assert.Equal (2, Pref ("LevelNumber"));
	}

	[Fact]
	public void ShowlockRevealsUpToTheSavedLevelAndAllTenBeyond ()
	{
		// With 4 unlocked, button 4 is shown, level 5 is locked and the selection marker sits on
		// the highest unlocked button.
		Open (0, ("LeveltoUnlock", 4));
		Do ("click PlayButton", "click CareerModeButton");
		Assert.True (Shown ("L4Button"));
		Assert.False (Shown ("Lock4"));
		Assert.False (Shown ("L5Button"));
		Assert.True (Shown ("Lock5"));
		Assert.Equal (Find ("L4Button").transform.position, Find ("SelectedButton_1").transform.position);
		// A saved value of 12 is beyond ten levels, so every button up to 10 shows unlocked and
		// Level_10 is stored as 1.
		Open (0, ("LeveltoUnlock", 12));
		Do ("click PlayButton", "click CareerModeButton", "click NextPanel_Btn");
		Assert.True (Shown ("L10Button"));
		Assert.False (Shown ("Lock10"));
		Assert.Equal (1, Pref ("Level_10"));
	}

	[Fact]
	public void ReverseGearClearsTheForwardRampAndTheMiddleDoesNeither ()
	{
		Level (1);
		GenralBusInput drive = Get<GenralBusInput> ("BusInput");
		VehicleStandardInput input = Get<VehicleStandardInput> ("Bus");
		// A drag of -50 keeps the forward gear, so the throttle ramp holds at about 0.2; a further
		// -10 crosses into reverse, which zeroes ForwardValue, and releasing the throttle then
		// clears BackwardValue.
		Do ("press RacePaddle", "wait 0.2", "drag GearSlider -50", "wait 0.2");
		float ramp = drive.ForwardAxisValue;
		Assert.InRange (ramp, 0.15f, 0.25f);
		Assert.Equal (0, input.BackwardValue);
		Do ("drag GearSlider -10", "wait 0.1");
		Assert.Equal (1, input.BackwardValue);
		Assert.Equal (0, input.ForwardValue);
		Do ("release RacePaddle", "wait 0.04");
		Assert.Equal (0, input.BackwardValue);
	}

	[Fact]
	public void BrakeStaysOnWhenReleasedAtAStop ()
	{
		Level (1);
		// At the stop, releasing the brake leaves BrakeValue at 1, whereas while moving it drops
		// back to 0.
		Do ("move Bus 0 0 0", "wait 0.04", "press BrakePaddle", "release BrakePaddle");
		Assert.Equal (1, Get<VehicleStandardInput> ("Bus").BrakeValue);
	}

	[Fact]
	public void LevelUpFiresAtItsOwnLevelsCountOnly ()
	{
		// Five LevelUp messages clear level 1 but not level 2, which needs ten.
		Level (2);
		for (int i = 0; i < 5; i++)
			Do ("send GameManager LevelUp");
		Do ("wait 2.1");
		Assert.False (Shown ("LevelUpPanel"));
		for (int i = 0; i < 5; i++)
			Do ("send GameManager LevelUp");
		Do ("wait 2.1");
		Assert.True (Shown ("LevelUpPanel"));
	}

	[Fact]
	public void FreeModeCanStartAtEveryStartPoint ()
	{
		// Each Start call in free mode picks a start point; 200 calls are expected to land on ten
		// distinct positions.
		Level (1, ("MOdeSlection", 0));
		var used = new System.Collections.Generic.HashSet<Vector3> ();
		for (int i = 0; i < 200; i++) {
			Do ("send GameManager Start");
			used.Add (Find ("Bus").transform.position);
		}
		Assert.Equal (10, used.Count);
	}

	[Fact]
	public void OnlyTheLeftSideRayNudgesTheVan ()
	{
		Level (1);
		// A bus at x 103, right of the van at x 100, leaves the van in place; at x 97, on the
		// left, the van shifts by 0.4 to 1.1 and keeps following its spline.
		Do ("move Bus 103 0 0", "wait 0.5");
		Assert.Equal (100, Find ("TrafficVan").transform.position.x);
		Do ("move Bus 97 0 0", "wait 0.5");
		Assert.InRange (Find ("TrafficVan").transform.position.x, 100.4f, 101.1f);
		Assert.False (Get<SWS.splineMove> ("TrafficVan").paused);
	}

	[Fact]
	public void BackDoesNothingWithBothLevelPanelsOrNeitherShown ()
	{
		// Back steps only when exactly one of Panel_1 and Panel_2 is shown; with both shown, or
		// neither, the click leaves the panels and the level select as they are.
		Open (0);
		Do ("click PlayButton", "click CareerModeButton");
		Find ("Panel_2").SetActive (true);
		Do ("click BackHomeButton");
		Assert.True (Shown ("Panel_2"));
		Assert.True (Shown ("LevelSelecPanel"));
		Find ("Panel_1").SetActive (false);
		Find ("Panel_2").SetActive (false);
		Do ("click BackHomeButton");
		Assert.False (Shown ("Panel_1"));
		Assert.True (Shown ("LevelSelecPanel"));
	}
}
