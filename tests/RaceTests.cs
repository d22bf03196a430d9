/*
 * Starts a level through the base Race helper, then plays it by calling the race controller's
 * handlers, setting the shared GamePlayValues flags and the timer's fields directly, and running
 * frames. A flag set between frames is acted on at the next frame. Checks read the shown objects,
 * texts, star colors, stored preferences, the time scale and the camera's position, which Vector3
 * prints rounded to two decimals.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
	static bool Pressable(string name) => GameObject.Find(name).GetComponent<Button>().interactable;
	static string CameraAt() => GameObject.Find("Camera").transform.position.ToString();

	[Fact]
	public void RaceShowsTheStoredCarAndTheCameraFollowsIt()
	{
		PlayerPrefs.SetInt("CarNo", 2);
		Race(1);
		Assert.True(Shown("Car2") && !Shown("Car0"));
		GameObject.Find("Car2").transform.position = new Vector3(5, 0, 5);
		Player.Frame();
		// With distance 6.1 and height 1, the car at (5, 0, 5) puts the camera at (5, 0 + 1, 5 -
		// 6.1).
		Assert.Equal("(5, 1, -1.1)", CameraAt());
	}

	[Fact]
	public void StatementIsTypedAndClosingItShowsControlsAndTimer()
	{
		var ui = Race(1);
		Player.Run(0.1f);
		// After 0.1 s only the first letter has been typed, and after 12 s the whole sentence has.
		Assert.Equal("R", TextOf("Statement"));
		Player.Run(12);
		Assert.Equal("Reach the finish line before the time runs out!", TextOf("Statement"));
		Assert.False(Shown("Race") || Shown("Timer"));
		ui.OnPanelCrossDown();
		Assert.True(!Shown("StatementPanel") && Shown("Timer") && Shown("Race") && Shown("Brake")
			&& Shown("Reverse") && Shown("LeftTurn") && Shown("RightTurn"));
	}

	[Fact]
	public void CountdownBorrowsMinutesAndFailsTheLevelAtZero()
	{
		PlayerPrefs.SetInt("GameScore", 500);
		Race(1).OnPanelCrossDown();
		Player.Frame();
		Assert.Equal("1 : 59", TextOf("TimerText"));
		var timer = Script<TimeController>();
		timer.secondsRemaining = 2;
		timer.minuites = 0;
		// After the timer is set to 0 : 02, the 125 frames of 2.5 s run it past zero. The score
		// stays at the stored 500, and time stops with a scale of 0.
		Player.Run(2.5f);
		Assert.True(GamePlayValues.isLevelFailed && GameObject.Find("LevelFail").GetComponent<AudioSource>().enabled);
		Assert.False(Shown("TimerText"));
		Assert.Equal("500", TextOf("FailedScore"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CompletingALevelAwardsStarsUnlocksAndOpensTheNext()
	{
		var ui = Race(1);
		ui.OnPanelCrossDown();
		Player.Run(3);
		GamePlayValues.islevelCompleted = true;
		Player.Frame();
		// Three seconds off 2 : 00 leaves 1 : 57, above the 1 minute for three stars. The empty
		// score gains the 300 bonus, level 2 is unlocked, and Level2 shows that 300.
		Assert.Equal("300", TextOf("CompletedScore"));
		Assert.All(new[] { "Star1", "Star2", "Star3" }, star => Assert.Equal(Color.white, GameObject.Find(star).GetComponent<Image>().color));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));
		ui.OnNextClick();
		Player.Frame();
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal("300", TextOf("Score"));
	}

	/// <summary>A level whose two-star window is 0 : 30 to 0 : 40; the time left counts as a whole.</summary>
	[Theory]
	[InlineData(0, 20, 100, 1)]
	[InlineData(0, 35, 200, 2)]
	[InlineData(1, 10, 300, 3)]
	public void StarsAndBonusFollowTheTimeLeft(int minutesLeft, int secondsLeft, int bonus, int stars)
	{
		PlayerPrefs.SetInt("GameScore", 1000);
		Race(1).OnPanelCrossDown();
		Player.Frame();
		var timer = Script<TimeController>();
		// Together with the scene's 30 two-star seconds: 0 : 20 is below 30 and earns one star
		// with bonus 100, 0 : 35 earns two with 200, and 1 : 10 is above 0 : 40 and earns three
		// with 300.
		timer.threeStarMins = 0;
		timer.threeStarSeconds = 40;
		timer.minuites = minutesLeft;
		timer.secondsRemaining = secondsLeft;
		GamePlayValues.islevelCompleted = true;
		Player.Frame();
		Assert.Equal((1000 + bonus).ToString(), TextOf("CompletedScore"));
		Assert.Equal(Color.white, timer.star1.color);
		Assert.Equal(stars < 2 ? Color.gray : Color.white, timer.star2.color);
		Assert.Equal(stars < 3 ? Color.gray : Color.white, timer.star3.color);
	}

	[Fact]
	public void AfterLevelTenPlayGoesOnAtSixAndUnlocksNeverDrop()
	{
		PlayerPrefs.SetInt("unlockedLevels", 10);
		var ui = Race(10);
		GamePlayValues.islevelCompleted = true;
		Player.Frame();
		// Completing level 10 stores 11 unlocked, Next then opens Level6, and completing level 6
		// stores level 7 while leaving the unlock count at 11.
		Assert.Equal(11, PlayerPrefs.GetInt("unlockedLevels"));
		ui.OnNextClick();
		Player.Frame();
		Assert.Equal("Level6", Application.loadedLevelName);
		GamePlayValues.islevelCompleted = true;
		Player.Frame();
		Assert.Equal(7, PlayerPrefs.GetInt("levelNumber"));
		Assert.Equal(11, PlayerPrefs.GetInt("unlockedLevels"));
	}

	[Fact]
	public void PauseFreezesTheRaceUntilResumeAndMenuLeavesIt()
	{
		PlayerPrefs.SetInt("GameScore", 700);
		var ui = Race(1);
		ui.OnPauseClick();
		Player.Frame();
		Assert.True(Shown("GamePaused") && !Shown("GamePlay") && Time.timeScale == 0);
		Assert.Equal("700", TextOf("PausedScore"));
		ui.OnResumeClick();
		// Resume sets the time scale back to 1 at once, without waiting for a frame.
		Assert.True(!Shown("GamePaused") && Shown("GamePlay") && Time.timeScale == 1);
		ui.OnPauseClick();
		Player.Frame();
		Assert.True(Shown("GamePaused"));
		ui.OnMoreGamesClick();
		Assert.Equal(new[] { "open market://search?q=pub:Example Games Studio" }, Printed());
		ui.OnMenuClick();
		Player.Frame();
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void RespawnAndRestartLeaveTheFailedOrPausedRace()
	{
		var ui = Race(1);
		ui.OnPanelCrossDown();
		GamePlayValues.isLevelFailed = true;
		Player.Frame();
		ui.OnRespawnClick();
		Player.Frame();
		Assert.True(Shown("StatementPanel") && !Shown("LevelFailed") && Time.timeScale == 1);
		// Script looks the controller up among the current objects, which a scene load replaces,
		// so the earlier reference is not reused.
		Script<UINController>().OnPauseClick();
		Player.Frame();
		Script<UINController>().OnRespawnClick();
		Player.Frame();
		Assert.True(!Shown("GamePaused") && Time.timeScale == 1);
		GamePlayValues.isLevelFailed = true;
		Player.Frame();
		Script<UINController>().OnRestartClick();
		Player.Frame();
		Assert.True(!Shown("LevelFailed") && !GamePlayValues.isLevelFailed && Time.timeScale == 1);
	}

	[Fact]
	public void CameraButtonCyclesFivePresets()
	{
		var ui = Race(1);
		string first = CameraAt();
		ui.OnCameraClick();
		Player.Frame();
		Assert.Equal("(6.89, 1.76, 0)", CameraAt());
		// Five clicks in all bring the first preset back, and a sixth gives the second preset
		// again.
		for (int i = 0; i < 4; i++)
			ui.OnCameraClick();
		Player.Frame();
		Assert.Equal(first, CameraAt());
		ui.OnCameraClick();
		Player.Frame();
		Assert.Equal("(6.89, 1.76, 0)", CameraAt());
	}

	[Fact]
	public void ControlModeIsChosenByItsButton()
	{
		var ui = Race(1);
		ui.OnButtonControlClick();
		// The chosen mode's button cannot be pressed, the three flags exclude one another, and
		// steering leaves both buttons pressable.
		Assert.True(GamePlayValues.isButtonsConrtol && !Pressable("Buttons") && Pressable("Accelerometer"));
		ui.OnSteeringControlClick();
		Assert.True(GamePlayValues.isSteeringConrtol && !GamePlayValues.isButtonsConrtol && Pressable("Buttons") && Pressable("Accelerometer"));
		ui.OnAccelerometerControlClick();
		Assert.True(GamePlayValues.isAccelerometerConrtol && !GamePlayValues.isSteeringConrtol && Pressable("Buttons") && !Pressable("Accelerometer"));
		ui.OnSteeringControlClick();
		Assert.True(GamePlayValues.isSteeringConrtol && !GamePlayValues.isAccelerometerConrtol && Pressable("Buttons") && Pressable("Accelerometer"));
	}

	[Fact]
	public void MusicButtonFlipsMusicAndItsSprite()
	{
		var ui = Race(1);
		Image music = GameObject.Find("On").GetComponent<Image>();
		ui.OnMusicOnClick();
		Assert.False(GamePlayValues.isMusicOn);
		Assert.Equal("MusicOff", music.overrideSprite.name);
		ui.OnMusicOnClick();
		Assert.True(GamePlayValues.isMusicOn);
		Assert.Equal("MusicOn", music.overrideSprite.name);
	}

	[Fact]
	public void ObstacleAnimationSpeedFollowsTheLevel()
	{
		Race(4);
		// Level 4's obstacle animates at half speed.
		Assert.Equal(0.5f, GameObject.Find("Obstacle").GetComponent<Animator>().speed);
	}
}
