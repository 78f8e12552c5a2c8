using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install: no saved values, the static values as at launch.</summary>
public abstract class FreshInstall
{
	protected FreshInstall ()
	{
		string path = Path.Combine (Path.GetTempPath (), "playerprefs-tests.txt");
		Environment.SetEnvironmentVariable ("PLAYERPREFS", path);
		File.Delete (path);
		ItemSelectionScript.startCounter = 0;
		GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isMusicOn = true;
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isAccelerometerConrtol = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isLevelFailed = false;
		StarsController.starsAwarded = 0;
		Timer.seconds = 0;
		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static string[] PoliceCarsShown ()
	{
		return new[] { "PoliceCar1", "PoliceCar2", "PoliceCar3", "PoliceCar4" }.Where (Shown).ToArray ();
	}

	protected static string TextOf (string name)
	{
		return (Helpers.Find (name, typeof(Text)) as Text).text;
	}
}
