/*
 * Drives the in-race HUD and its paused, completed and failed panels. Each frame Update mirrors
 * the "MusicValue" preference onto soundImg and reacts to the static GamePlayValues flags: it
 * stops time with Time.timeScale 0, reads "GameScore" into the matching text and shows a panel.
 * isMessageShown makes that happen once per outcome, and the button handlers clear it together
 * with the flags and restore timeScale before resuming or loading a scene. Completing a level
 * advances "levelNumber" and may raise "unlockedLevels", which OnNextClick then reads to pick the
 * next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {

	public GameObject nitro;
	public GameObject Race;
	public GameObject Brake;
	public GameObject Reverse;
	public GameObject RightTurn;
	public GameObject LeftTurn;
	public GameObject timeController;
	public GameObject soundImg;
	
	public VehicleCamera vc;
	public Sprite[] musicImages;
	public GameObject gamePaused;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject gamePlay;
	public Text scoreText;
	public Text pausedScoreText;
	public Text failedScoreText;
	public Text completedScoreText;
	/// <summary>
	/// Selects the next camera preset in OnCameraClick, cycling 1 to 5.
	/// </summary>
	private int timesClick = 1;
	private int scoreValue;
	private int unLockedLevels;
	private int levelNo;
	/// <summary>
	/// Set when a panel is shown so that Update does not redo it every frame while a flag stays
	/// true, and cleared by the handlers that leave the panel.
	/// </summary>
	private bool isMessageShown;
	public GameObject StatementPanel;
	
	void Start()
	{
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		levelNo = PlayerPrefs.GetInt ("levelNumber");

		scoreValue = PlayerPrefs.GetInt ("GameScore");

		scoreText.text = scoreValue.ToString ();
		// OnMenuClick loads a scene without touching timeScale, so it is set back to 1 here.
		Time.timeScale = 1f;

		AdsManager.showAdmobIntrestitial();
		AdsManager.loadAdmobIntrestitial();

		
	}

	void Update () {

		// Any value other than 0 or 1 leaves soundImg as it is; the image is shown when the value
		// is 0.
		if(PlayerPrefs.GetInt ("MusicValue") == 1)
		{
			soundImg.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt ("MusicValue") == 0)
		{
			soundImg.gameObject.SetActive(true);
		}

		// The branches are tried in order, so pause wins over completed and completed over failed
		// when several flags are set.
		if(GamePlayValues.isGamePaused && !isMessageShown)
		{
			isMessageShown = true;

			Time.timeScale = 0.0f;
			scoreValue = PlayerPrefs.GetInt ("GameScore");	
			pausedScoreText.text = scoreValue.ToString ();
			gamePlay.SetActive (false);
			gamePaused.SetActive(true);
		}
		else if(GamePlayValues.islevelCompleted && !isMessageShown)
		{
			isMessageShown = true;
			StartCoroutine(AdNetwork_Unity.ShowUnityVideo());

			Time.timeScale = 0.0f;
			scoreValue = PlayerPrefs.GetInt ("GameScore");

			// Finishing level 3 stores 4, and "unlockedLevels" becomes 4 only if it was below 4.
			PlayerPrefs.SetInt ("levelNumber", levelNo+1);

			if((levelNo+1) > unLockedLevels)
			{
				PlayerPrefs.SetInt ("unlockedLevels", levelNo+1);

			}
			completedScoreText.text = scoreValue.ToString ();
			levelCompleted.SetActive(true);
		}
		else if(GamePlayValues.isLevelFailed && !isMessageShown)
		{
			isMessageShown = true;
			StartCoroutine(AdNetwork_Unity.ShowUnityVideo());

			Time.timeScale = 0.0f;
			scoreValue = PlayerPrefs.GetInt ("GameScore");	
			failedScoreText.text = scoreValue.ToString ();
			levelFailed.SetActive(true);
		}
	}

	public void OnMenuClick()
	{
		isMessageShown = false;
		GamePlayValues.isGamePaused = false;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		Application.LoadLevel ("UIMainMenu");

	}

	public void OnRestartClick()
	{
		isMessageShown = false;

		Time.timeScale = 1f;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		gamePlay.SetActive (true);
		
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isGamePaused = false;
		// The GamePlayValues flags are static and outlive the reload, so they are cleared first or
		// Update would reopen a panel at once.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnResumeClick()
	{
		isMessageShown = false;
		Time.timeScale = 1f;
		GamePlayValues.isGamePaused = false;
		gamePaused.SetActive(false);
		gamePlay.SetActive (true);

	}

	public void OnButtonControlClick()
	{
		// After each control handler exactly one of the three flags is true. GameObject.Find needs
		// active objects named "Buttons" and "Accelerometer", or the call throws.
		GamePlayValues.isButtonsConrtol = true;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = false;

		 GameObject.Find("Buttons").gameObject.GetComponent<Button>().interactable = false;
		 GameObject.Find("Accelerometer").gameObject.GetComponent<Button>().interactable = true;
	}

	public void OnSteeringControlClick()
	{
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isAccelerometerConrtol = false;

		GameObject.Find("Buttons").gameObject.GetComponent<Button>().interactable = true;
		GameObject.Find("Accelerometer").gameObject.GetComponent<Button>().interactable = true;
	}
	
	public void OnAccelerometerControlClick()
	{
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = true;
		
		GameObject.Find("Buttons").gameObject.GetComponent<Button>().interactable = true;
		GameObject.Find("Accelerometer").gameObject.GetComponent<Button>().interactable = false;
	}

	public void OnMusicOnClick()
	{
		GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn; 
		
		// musicImages needs at least two entries: index 0 while music is on, index 1 while off.
		GameObject.Find("On").gameObject.GetComponent<Button>().image.overrideSprite  = (GamePlayValues.isMusicOn)?musicImages[0]:musicImages[1];
	}

	public void OnMoreGamesClick()
	{
		Application.OpenURL ("market://search?q=pub:Example Games Studio");
	}

	public void OnNextClick()
	{
		isMessageShown = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isLevelFailed = false;
		Time.timeScale = 1f;
		Debug.Log ("next = timescale 1");
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		gamePlay.SetActive (true);	
		// Update already advanced this value when the level was completed, so it names the next
		// level.
		levelNo = PlayerPrefs.GetInt ("levelNumber");	
		Debug.Log (levelNo + " ===== ");

		// After finishing level 10 the value is 11, so it is rewritten to 6 and "Level6" loads;
		// any other value loads "Level" plus that number.
		if(levelNo == 11)
		{
			PlayerPrefs.SetInt ("levelNumber", 6);
			levelNo = PlayerPrefs.GetInt ("levelNumber");	
		}

		Application.LoadLevel ("Level" + levelNo);

	}

	public void OnPauseClick()
	{
		StartCoroutine(AdNetwork_Unity.ShowUnityVideo());

		// Only raises the flag; Update stops time and swaps the panels on the next frame.
		GamePlayValues.isGamePaused = true;
	}

	public void OnCameraClick()
	{
		// Clicks give yRotation -90, 90, 180, 0 at distance 13.40, then 0 at distance 6.1, after
		// which the counter returns to 1.
		if(timesClick == 1)
		{
			vc.distance = 6.89f;
			vc.height = 1.76f;
			vc.Angle = 10.29f;
			vc.yRotation = -90f;
			timesClick++;
		}
		else if(timesClick == 2)
		{
			vc.distance = 6.89f;
			vc.height = 1.76f;
			vc.Angle = 10.29f;
			vc.yRotation = 90f;
			timesClick++;
		}
		else if(timesClick == 3)
		{
			vc.distance = 6.37f;
			vc.height = 1.2f;
			vc.Angle = 18.06f;
			vc.yRotation = 180f;
			timesClick++;
		}
		else if(timesClick == 4)
		{
			vc.distance = 13.40f;
			vc.height = 1.20f;
			vc.Angle = 29.15f;
			vc.yRotation = 0f;
			timesClick++;
		}
		else if(timesClick == 5)
		{
			vc.distance = 6.1f;
			vc.height = 1f;
			vc.Angle = 13.44f;
			vc.yRotation = 0f;
			timesClick = 1;
		}
		
	}

	/// <summary>
	/// Reloads the scene after clearing the failed and paused flags, or their panels would open again
	/// at once.
	/// </summary>
	public void OnRespawnClick()
	{
		isMessageShown = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isGamePaused = false;

		Time.timeScale = 1f;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		gamePlay.SetActive (true);
		
		
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnPanelCrossDown()
	{
		// Hides the statement panel and shows the driving controls; nitro is not among them.
		StatementPanel.gameObject.SetActive(false);
		timeController.gameObject.SetActive(true);
		Race.gameObject.SetActive(true);
		Brake.gameObject.SetActive(true);
		Reverse.gameObject.SetActive(true);
		LeftTurn.gameObject.SetActive(true);
		RightTurn.gameObject.SetActive(true);

	}

	public void OnSoundClick()
	{
		Debug.Log ("Sound btn dwn");
		// Flips the value between 1 and 0 and updates soundImg at once rather than waiting for
		// Update.
		if(PlayerPrefs.GetInt ("MusicValue") == 1)
		{
			Debug.Log ("ON");
			soundImg.gameObject.SetActive(false);
			PlayerPrefs.SetInt ("MusicValue", 0);
		}
		else if(PlayerPrefs.GetInt ("MusicValue") == 0)
		{
			Debug.Log ("OFF");
			soundImg.gameObject.SetActive(true);

			Debug.Log ("Music value == 0, then 1");
			PlayerPrefs.SetInt ("MusicValue", 1);
		}
	}


}
