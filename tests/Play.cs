using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the game as the example joins it: its scenes, its typed commands, its frames.
static class Play
{
	// A fresh scene with cleared state and the given prefs, its components started.
	public static void Open (int scene, params (string key, int value)[] prefs)
	{
		EngineHost.quitting = false;
		Application.LoadLevel (scene);
		Program.Wait (Program.Step);	// the old scene's last frame; the new one is built at its end
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		ScoreController.totalScore = 0;
		foreach (var pref in prefs)
			PlayerPrefs.SetInt (pref.key, pref.value);
		Program.Wait (Program.Step);
	}

	// Career level N with the arrow controls already chosen.
	public static void Level (int number, params (string key, int value)[] more)
	{
		Open (1, new[] { ("MOdeSlection", 1), ("LevelNumber", number), ("ShowOnce", 1) }.Concat (more).ToArray ());
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
	}

	public static string Printed (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			Do (commands);
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	public static GameObject Find (string name) { return Program.Find (name); }
	public static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	public static bool Shown (string name) { return Find (name).activeInHierarchy; }
	public static int Pref (string key) { return PlayerPrefs.GetInt (key); }
}
