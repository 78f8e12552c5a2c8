/*
 * Runs the in-level interface. Awake leaves one police car active, and Start restores the saved
 * control mode and freezes time until OnReadyClick. Update polls the static GamePlayValues flags
 * each frame and opens the pause, completed or failed panel once, with isMessageShown as a latch.
 * The button handlers clear those flags, reset the latch, restore time, and then resume, reload or
 * load another scene. Score, level number and unlocked levels persist in PlayerPrefs under
 * "Score", "levelNumber" and "unlockedLevels".
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {
	GameObject steering;
	GameObject accelerometer;
	GameObject buttonLeft;
	GameObject buttonRight;

	/// <summary>
	/// Star images looked up in Start; on completion Update greys star1 for two stars, and both
	/// star1 and star2 for one star.
	/// </summary>
	GameObject star1;
	GameObject star2;
	GameObject star3;

	/// <summary>
	/// Index 0 is shown while music is on and index 1 while it is off, so the array needs at least
	/// two sprites.
	/// </summary>
	public Sprite[] musicImages;

	public GameObject gamePaused;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject gamePlay;

	public Text scoreText;
	public Text pausedScoreText;
	public Text failedScoreText;
	public Text completedScoreText;

	int scoreValue;
	int unLockedLevels;
	int levelNo;
	/// <summary>
	/// Latch that lets Update act once per pause, completion or failure instead of every frame;
	/// handlers that leave a panel clear it.
	/// </summary>
	bool isMessageShown = false;
	public GameObject messageText;
	int controlMode;
	int purchasedBuses;
	
	GameObject policeCar1;

	Button buttons_btn;
	Button steering_btn;
	Button accelerometer_btn;

	// Use this for initialization
	void Awake () {

		// Keeps only the car numbered startCounter + 1, so a counter of 2 leaves PoliceCar3; any
		// value outside 0 to 3 leaves all four active. GameObject.Find only sees active objects,
		// so every car must start active.
		if (ItemSelectionScript.startCounter == 0) {
			GameObject.Find ("PoliceCar2").SetActive (false);
			GameObject.Find ("PoliceCar3").SetActive (false);
			GameObject.Find ("PoliceCar4").SetActive (false);
		
		} else if (ItemSelectionScript.startCounter == 1) {
			GameObject.Find ("PoliceCar1").SetActive (false);
			GameObject.Find ("PoliceCar3").SetActive (false);
			GameObject.Find ("PoliceCar4").SetActive (false);
		
		} else if (ItemSelectionScript.startCounter == 2) {
			GameObject.Find ("PoliceCar1").SetActive (false);
			GameObject.Find ("PoliceCar2").SetActive (false);
			GameObject.Find ("PoliceCar4").SetActive (false);
		
		} else if (ItemSelectionScript.startCounter == 3) {
			GameObject.Find ("PoliceCar1").SetActive (false);
			GameObject.Find ("PoliceCar2").SetActive (false);
			GameObject.Find ("PoliceCar3").SetActive (false);	
		}
	}


	void OnLevelWasLoaded(int level) {
		// Converts the build index into a level number by subtracting 3, so index 5 is stored as
		// 2; Start and OnNextClick read this stored value.
		level = level - 3;
		Debug.Log ("LeveL Loaded: "+ level);
		PlayerPrefs.SetInt ("levelNumber", level);
	}
	void Start () {
		// These lookups are cached for Update and the control handlers, which use them with no
		// null checks, so each object must exist in the scene.
		star1 = (Helpers.Find ("star1", typeof(GameObject))  as GameObject);
		star2 = (Helpers.Find ("star2", typeof(GameObject))  as GameObject);
		star3 = (Helpers.Find ("star3", typeof(GameObject))  as GameObject);

		// GameObject.Find skips inactive objects, so all four control widgets must be active when
		// the scene starts; the mode switch below hides the unused ones.
		accelerometer = GameObject.Find ("Accelerometer");
		steering = GameObject.Find ("Steering");
		buttonLeft = GameObject.Find ("Left");
		buttonRight = GameObject.Find ("Right");

		buttons_btn = (Helpers.Find ("Buttons_btn", typeof(Button))  as Button);
		steering_btn = (Helpers.Find ("Steering_btn", typeof(Button))  as Button);
		accelerometer_btn = (Helpers.Find ("Accelerometer_btn", typeof(Button))  as Button);


		purchasedBuses = PlayerPrefs.GetInt ("PurchasedBuses");
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		levelNo = PlayerPrefs.GetInt ("levelNumber");
		scoreValue = PlayerPrefs.GetInt ("Score");
		scoreText.text = scoreValue.ToString ();
		controlMode = PlayerPrefs.GetInt ("Control");
		// Values match what the control handlers save: 0 for buttons, 1 for steering, 2 for
		// accelerometer. A missing key reads as 0, and 3 leaves every widget as the scene has it.
		if (controlMode == 0) {
			steering.SetActive (false);
			accelerometer.SetActive (false);
			buttonLeft.SetActive (true);
			buttonRight.SetActive (true);
			Debug.Log ("Touch CONTROL ACTIVE");
		} else if (controlMode == 1) {
			steering.SetActive (true);
			accelerometer.SetActive (false);
			buttonLeft.SetActive (false);
			buttonRight.SetActive (false);
			Debug.Log ("Steering CONTROL ACTIVE");
		} else if (controlMode == 2) {
			steering.SetActive (false);
			accelerometer.SetActive (true);
			buttonLeft.SetActive (false);
			buttonRight.SetActive (false);
			Debug.Log ("Accelerometer CONTROL ACTIVE");
		} else if (controlMode == 3) {
			Debug.Log ("KEYBOARD CONTROL ACTIVE");
		}

		AdsManager.loadChartboostIntrestitial ();
		AdsManager.showAdmobIntrestitial ();
		AdsManager.loadAdmobIntrestitial ();

		// Gameplay stays frozen until OnReadyClick hides the mission statement and sets the scale
		// back to 1.
		Time.timeScale = 0;
	}

	void Update () {
		Debug.Log(GamePlayValues.isGamePaused +" === "+ isMessageShown);
		// Branches are tested in order, so a pause takes precedence when several flags are set in
		// the same frame.
		if (GamePlayValues.isGamePaused && !isMessageShown) {
			AudioListener.pause = true;	
			isMessageShown = true;
			Time.timeScale = 0;
			scoreValue = PlayerPrefs.GetInt ("Score");
			pausedScoreText.text = scoreValue.ToString ();
			gamePlay.SetActive (false);
			gamePaused.SetActive (true);
			// The button for the current control mode is disabled so only the other modes can be
			// picked.
			buttons_btn.interactable = !GamePlayValues.isButtonsConrtol;
			steering_btn.interactable = !GamePlayValues.isSteeringConrtol;
			accelerometer_btn.interactable = !GamePlayValues.isAccelerometerConrtol;

		} else if (GamePlayValues.islevelCompleted && !isMessageShown) {
			AdsManager.showChartboostIntrestitial();
			// The star bonus plus remaining seconds is added first, then 200 more below. For
			// example, score 1000, three stars and 40 seconds gives 1000 + 350 + 40 = 1390, then
			// 1590 is shown.
			if (StarsController.starsAwarded == 3) {
				scoreValue = PlayerPrefs.GetInt ("Score");
				scoreValue = scoreValue + 350 + Timer.seconds;
				PlayerPrefs.SetInt ("Score", scoreValue);
				Debug.Log ("3 stars");
			} else if (StarsController.starsAwarded == 2) {
				star1.GetComponent<Image>().color = Color.gray;
				scoreValue = PlayerPrefs.GetInt ("Score");
				scoreValue = scoreValue + 200 + Timer.seconds;
				PlayerPrefs.SetInt ("Score", scoreValue);
				Debug.Log ("2 stars");
			} else if (StarsController.starsAwarded == 1) {
				scoreValue = PlayerPrefs.GetInt ("Score");
				scoreValue = scoreValue + 100 + Timer.seconds;
				PlayerPrefs.SetInt ("Score", scoreValue);
				star2.GetComponent<Image>().color = Color.gray;
				star1.GetComponent<Image>().color = Color.gray;
				Debug.Log ("1 stars");
			}
			// The latch is set before saving, so the bonus is added only once per completion; any
			// star count other than 1 to 3 gets only the 200.
			isMessageShown = true;
			scoreValue = PlayerPrefs.GetInt ("Score");
			scoreValue = scoreValue + 200;
			PlayerPrefs.SetInt ("Score", scoreValue);
			completedScoreText.text = scoreValue.ToString ();
			levelCompleted.SetActive (true);
			// levelNo here still holds the value Start read. Inside the block the stored level
			// advances by one and the unlock count rises if needed: levelNumber 2 with 3 unlocked
			// becomes 3 with 4 unlocked.
			if (levelNo != 6) {
				levelNo = PlayerPrefs.GetInt ("levelNumber");
				levelNo = levelNo + 1;
				PlayerPrefs.SetInt ("levelNumber", levelNo);
				if ((levelNo + 1) > unLockedLevels) {
					PlayerPrefs.SetInt ("unlockedLevels", levelNo + 1);
				}
			}
			Time.timeScale = 0;
		} else if (GamePlayValues.isLevelFailed && !isMessageShown) {
			AdsManager.showChartboostIntrestitial();
			Debug.Log ("UI Level Failed");
			isMessageShown = true;
			Time.timeScale = 0;
			scoreValue = PlayerPrefs.GetInt ("Score");
			failedScoreText.text = scoreValue.ToString ();
			levelFailed.SetActive (true);
		}
	}

	/// <summary>
	/// GamePlayValues flags are static and outlive the scene load, so they are cleared here;
	/// otherwise the next scene's Update would open a panel at once.
	/// </summary>
	public void OnMenuClick()
	{
		AdsManager.loadHeyzapIntrestitial ();
		AudioListener.pause = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;
		Time.timeScale = 1;
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);
		Application.LoadLevel ("UIMainMenu");
	}

	public void OnRestartClick()
	{
		AudioListener.pause = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;
		Time.timeScale = 1;
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);
		gamePlay.SetActive (true);
		// Reloads the current scene by index after clearing the same shared state as OnMenuClick.
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Resumes within the same scene: it only unfreezes time, clears the flags and latch, and swaps
	/// the pause panel for the gameplay panel.
	/// </summary>
	public void OnResumeClick()
	{
		AudioListener.pause = false;
		isMessageShown = false;
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		gamePaused.SetActive (false);
		gamePlay.SetActive (true);
	}

	public void OnReadyClick()
	{
		// GameObject.Find needs MissionStatement to still be active, so this handler works only
		// while that panel is showing.
		GameObject.Find ("MissionStatement").SetActive (false);
		AudioListener.pause = false;
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		gamePlay.SetActive (true);
	}

	/// <summary>
	/// Behaves like OnResumeClick and additionally hides the ControlPanel object.
	/// </summary>
	public void OnControlPanelClick()
	{
		AudioListener.pause = false;
		isMessageShown = false;
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		gamePaused.SetActive (false);
		gamePlay.SetActive (true);
		GameObject controlPanel = (Helpers.Find ("ControlPanel", typeof(GameObject))  as GameObject);
		controlPanel.SetActive(false);
	}

	/// <summary>
	/// Behaves like OnResumeClick and additionally hides the DayAndNightPanel object.
	/// </summary>
	public void OnDayAndNightClick()
	{
		AudioListener.pause = false;
		isMessageShown = false;
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		gamePaused.SetActive (false);
		gamePlay.SetActive (true);
		GameObject dayAndNight = (Helpers.Find ("DayAndNightPanel", typeof(GameObject))  as GameObject);
		dayAndNight.SetActive(false);
	}

	/// <summary>
	/// The three control handlers keep exactly one mode flag true, mirror it into button
	/// interactability and widget visibility, and save the mode so the next Start restores it.
	/// </summary>
	public void OnButtonControlClick()
	{
		GamePlayValues.isButtonsConrtol = true;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = false;
		buttons_btn.interactable = !GamePlayValues.isButtonsConrtol;
		steering_btn.interactable = !GamePlayValues.isSteeringConrtol;
		accelerometer_btn.interactable = !GamePlayValues.isAccelerometerConrtol;
		steering.SetActive (false);
		accelerometer.SetActive (false);
		buttonLeft.SetActive (true);
		buttonRight.SetActive (true);
		PlayerPrefs.SetInt ("Control", 0);
	}

	public void OnSteeringControlClick()
	{
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isAccelerometerConrtol = false;
		buttons_btn.interactable = !GamePlayValues.isButtonsConrtol;
		steering_btn.interactable = !GamePlayValues.isSteeringConrtol;
		accelerometer_btn.interactable = !GamePlayValues.isAccelerometerConrtol;
		steering.SetActive (true);
		accelerometer.SetActive (false);
		buttonLeft.SetActive (false);
		buttonRight.SetActive (false);
		PlayerPrefs.SetInt ("Control", 1);
	}

	public void OnAccelerometerControlClick()
	{
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = true;
		buttons_btn.interactable = !GamePlayValues.isButtonsConrtol;
		steering_btn.interactable = !GamePlayValues.isSteeringConrtol;
		accelerometer_btn.interactable = !GamePlayValues.isAccelerometerConrtol;
		steering.SetActive (false);
		accelerometer.SetActive (true);
		buttonLeft.SetActive (false);
		buttonRight.SetActive (false);
		PlayerPrefs.SetInt ("Control", 2);
	}

	public void OnMusicOnClick()
	{
		// Flips the shared music flag and swaps the sprite on the button named "On" to match.
		GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
		Button btnMusic = GameObject.Find ("On").GetComponent<Button> ();
		btnMusic.image.overrideSprite = GamePlayValues.isMusicOn?musicImages[0]:musicImages[1];
	}

	public void OnMoreGamesClick()
	{
        Application.OpenURL("market://search?q=pub:Sample Studio");
	}

	public void OnNextClick()
	{
		AudioListener.pause = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;

		// levelNumber was already advanced on completion, so this loads the scene "Level" plus
		// that number. Above 8 it loads Level5 and stores 5.
		levelNo = PlayerPrefs.GetInt("levelNumber");
		Debug.Log("levelNo NEXT : "+levelNo);
		if (levelNo <= 8) {
			Application.LoadLevel ("Level" + levelNo);
		} else if (levelNo > 8) {
			Application.LoadLevel ("Level5");
			PlayerPrefs.SetInt ("levelNumber", 5);
		}
	}

	public void OnPauseClick()
	{
		// Only the flag is set here; Update sees it on its next frame and opens the pause panel.
		AdsManager.showAdmobIntrestitial ();
		GamePlayValues.isGamePaused = true;
	}

	public void OnCameraClick()
	{

	}
	public void OnRespawnClick()
	{
		
	}

	public void OnBrakeClick()
	{
	
	}

	public void OnRaceClick()
	{

	}

	public void OnReverseClick()
	{

	}

	public void OnLeftClick()
	{
		
	}

	public void OnRightClick()
	{
	
	}


}
