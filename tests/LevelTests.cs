/*
 * Drives level scenes through Host as a player would. Load builds a level, Run sends a handler's
 * name followed by one frame, and Frames runs Update so the level's controller reacts to values
 * set directly on GamePlayValues, StarsController and Timer. Each test starts from FreshInstall's
 * state and saves values with PlayerPrefs before loading. It then checks what is shown, the texts
 * and button states of named objects, Time.timeScale and the saved values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : FreshInstall
{
	static readonly string[] controls = { "Steering", "Accelerometer", "Left", "Right" };
	/// <summary>
	/// Listed in the same order as the saved Control numbers: buttons 0, steering 1, accelerometer
	/// 2.
	/// </summary>
	static readonly string[] controlButtons = { "Buttons_btn", "Steering_btn", "Accelerometer_btn" };

	static string ShownControls ()
	{
		// Shown relies on GameObject.Find, which skips inactive objects, so controls under a
		// hidden gamePlay drop out too.
		return string.Join (" ", controls.Where (Shown));
	}

	static bool[] Interactable ()
	{
		// Helpers.Find also finds inactive objects, so the buttons can be read while the paused
		// panel is hidden.
		return controlButtons.Select (name => (Helpers.Find (name, typeof(Button)) as Button).interactable).ToArray ();
	}

	/// <summary>
	/// The flag is cleared before Load so the level starts uncompleted. It is then set and one
	/// frame is run so that Update handles the completion.
	/// </summary>
	static void Complete (string level)
	{
		GamePlayValues.islevelCompleted = false;
		Host.Load (level);
		GamePlayValues.islevelCompleted = true;
		Host.Frames (1);
	}

	[Fact]
	public void StartingALevelKeepsTheChosenBusPoliceCarSavesTheLevelAndFreezesTime ()
	{
		// startCounter 2 is the third bus, so only PoliceCar3 remains. The frame that Load runs
		// ends with time stopped behind the mission statement.
		ItemSelectionScript.startCounter = 2;
		PlayerPrefs.SetInt ("Score", 70);
		Host.Load ("Level2");
		Assert.Equal (new[] { "PoliceCar3" }, PoliceCarsShown ());
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal ("70", TextOf ("scoreText"));
		Assert.True (Shown ("MissionStatement"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void TheSavedControlModePicksTheControlsShownAtStart ()
	{
		// Indexed by saved mode: 0 buttons, 1 steering, 2 accelerometer, and 3 shows all four.
		string[] shown = { "Left Right", "Steering", "Accelerometer", "Steering Accelerometer Left Right" };
		for (int mode = 0; mode < 4; mode++) {
			PlayerPrefs.SetInt ("Control", mode);
			Host.Load ("Level1");
			Assert.Equal (shown[mode], ShownControls ());
		}
	}

	[Fact]
	public void ReadyHidesTheMissionStatementAndStartsTime ()
	{
		Host.Load ("Level1");
		Host.Run ("OnReadyClick");
		Assert.False (Shown ("MissionStatement"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void PauseShowsThePausedPanelWithTheModeInUseGreyedAndResumeHidesIt ()
	{
		PlayerPrefs.SetInt ("Score", 70);
		Host.Load ("Level1");
		Host.Run ("OnReadyClick");
		// Two rounds check that Resume leaves the level able to pause again. With Control unsaved
		// and the steering flag set by FreshInstall, Steering_btn is the greyed button.
		for (int pause = 0; pause < 2; pause++) {
			Host.Run ("OnPauseClick");
			Assert.True (Shown ("gamePaused"));
			Assert.False (Shown ("gamePlay"));
			Assert.Equal ("70", TextOf ("pausedScoreText"));
			Assert.Equal (new[] { true, false, true }, Interactable ());
			Assert.Equal (0f, Time.timeScale);
			Host.Run ("OnResumeClick");
			Assert.False (Shown ("gamePaused"));
			Assert.True (Shown ("gamePlay"));
			Assert.Equal (1f, Time.timeScale);
		}
	}

	[Fact]
	public void SwitchingControlsShowsThemGreysTheirButtonAndSavesTheMode ()
	{
		string[] handlers = { "OnButtonControlClick", "OnSteeringControlClick", "OnAccelerometerControlClick" };
		string[] shown = { "Left Right", "Steering", "Accelerometer" };
		Host.Load ("Level1");
		// Ending on 0, the default, after leaving it makes every step a real change. The check
		// button != mode expects only the chosen mode's own button to be greyed.
		foreach (int mode in new[] { 1, 2, 0 }) {
			Host.Run (handlers[mode]);
			Assert.Equal (shown[mode], ShownControls ());
			Assert.Equal (Enumerable.Range (0, 3).Select (button => button != mode), Interactable ());
			Assert.Equal (mode, PlayerPrefs.GetInt ("Control"));
		}
	}

	[Fact]
	public void CompletingALevelAddsTheStarBonusTheSecondsAnd200AndGreysTheMissingStars ()
	{
		// Score 1000 plus 40 seconds plus 200 is 1240, so the star bonus is 100, 200 and 350 for
		// one to three stars. Index 0 is unused, and missing stars are greyed from star1 up.
		int[] scores = { 0, 1340, 1440, 1590 };
		string[] greyed = { null, "star1 star2", "star1", "" };
		Timer.seconds = 40;
		for (int stars = 1; stars <= 3; stars++) {
			// Reset each round, because completing saves the raised score.
			PlayerPrefs.SetInt ("Score", 1000);
			StarsController.starsAwarded = stars;
			Complete ("Level2");
			Assert.True (Shown ("levelCompleted"));
			Assert.Equal (scores[stars].ToString (), TextOf ("completedScoreText"));
			Assert.Equal (scores[stars], PlayerPrefs.GetInt ("Score"));
			Assert.Equal (greyed[stars], string.Join (" ", new[] { "star1", "star2", "star3" }.Where (star => GameObject.Find (star).GetComponent<Image> ().color.Equals (Color.gray))));
		}
	}

	[Fact]
	public void CompletingALevelAdvancesItAndRaisesTheUnlockedLevelsExceptWhenStartedOnLevel6 ()
	{
		// From unset values, completing Level2 saves levelNumber 3 and unlockedLevels 4. A saved 8
		// stays 8 after Level3, and Level6 leaves levelNumber at 6 and unlockedLevels at 0.
		Complete ("Level2");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal (4, PlayerPrefs.GetInt ("unlockedLevels"));

		PlayerPrefs.SetInt ("unlockedLevels", 8);
		Complete ("Level3");
		Assert.Equal (4, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal (8, PlayerPrefs.GetInt ("unlockedLevels"));

		PlayerPrefs.SetInt ("unlockedLevels", 0);
		Complete ("Level6");
		Assert.Equal (6, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal (0, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void FailingALevelShowsTheFailedPanelWithTheScore ()
	{
		PlayerPrefs.SetInt ("Score", 70);
		Host.Load ("Level1");
		// Set after Load, so the failure is handled by the next frame's Update.
		GamePlayValues.isLevelFailed = true;
		Host.Frames (1);
		Assert.True (Shown ("levelFailed"));
		Assert.Equal ("70", TextOf ("failedScoreText"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelAndLoopsBackToLevel5AfterLevel8 ()
	{
		Complete ("Level2");
		Host.Run ("OnNextClick");
		Assert.Equal ("Level3", Host.scene);
		Assert.False (Shown ("levelCompleted"));

		// After Level8, Next loops to Level5 and saves levelNumber 5.
		Complete ("Level8");
		Host.Run ("OnNextClick");
		Assert.Equal ("Level5", Host.scene);
		Assert.Equal (5, PlayerPrefs.GetInt ("levelNumber"));
	}

	[Fact]
	public void RestartReloadsTheLevelAndMenuLeavesItBothWithTheFlagsCleared ()
	{
		Host.Load ("Level4");
		GamePlayValues.isLevelFailed = true;
		Host.Frames (1);
		// Restart after a failure reloads Level4 with the failed flag cleared. Menu from the pause
		// panel then clears the paused flag and the sound pause and restarts time.
		Host.Run ("OnRestartClick");
		Assert.Equal ("Level4", Host.scene);
		Assert.False (GamePlayValues.isLevelFailed);
		Assert.False (Shown ("levelFailed"));
		Assert.True (Shown ("MissionStatement"));

		Host.Run ("OnPauseClick");
		Host.Run ("OnMenuClick");
		Assert.Equal ("UIMainMenu", Host.scene);
		Assert.False (GamePlayValues.isGamePaused);
		Assert.False (AudioListener.pause);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ClosingTheControlAndDayAndNightPanelsHidesThemAndResumesPlay ()
	{
		Host.Load ("Level1");
		Host.Run ("OnPauseClick");
		Host.Run ("OnControlPanelClick");
		Assert.False (Shown ("ControlPanel"));
		Assert.True (Shown ("gamePlay"));
		Assert.Equal (1f, Time.timeScale);
		Host.Run ("OnPauseClick");
		Host.Run ("OnDayAndNightClick");
		Assert.False (Shown ("DayAndNightPanel"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void MusicOnSwapsTheOnButtonsSprite ()
	{
		Host.Load ("Level1");
		Host.Run ("OnPauseClick");
		Host.Run ("OnMusicOnClick");
		Assert.Equal ("musicImages[1]", GameObject.Find ("On").GetComponent<Image> ().overrideSprite.name);
		Host.Run ("OnMusicOnClick");
		Assert.Equal ("musicImages[0]", GameObject.Find ("On").GetComponent<Image> ().overrideSprite.name);
	}

	[Fact]
	public void MoreGamesOpensTheStoresSearch ()
	{
		Host.Load ("Level1");
		Host.Run ("OnMoreGamesClick");
		Assert.Equal ("market://search?q=pub:Sample Studio", Application.openedURL);
	}

	[Fact]
	public void TheArrowFacesOldCarAndFollowsIt ()
	{
		Host.Load ("Level1");
		// (30, 0, 40) divided by its length 50 is (0.6, 0, 0.8). After OldCar moves to (0, 0,
		// -10), one frame turns the arrow to (0, 0, -1), so it re-aims on each Update.
		Assert.Equal (new Vector3 (0.6f, 0, 0.8f), GameObject.Find ("TargetArrow").transform.forward);
		GameObject.Find ("OldCar").transform.position = new Vector3 (0, 0, -10);
		Host.Frames (1);
		Assert.Equal (new Vector3 (0, 0, -1), GameObject.Find ("TargetArrow").transform.forward);
	}
}
