/*
 * Drives the menu scenes by opening them, calling their button handlers directly and running
 * frames, then checks the loaded scene, which objects are shown, the texts and the stored
 * preferences. A handler that loads a scene needs a following Player.Frame before the check,
 * because loading lands only on the next frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashOpensTheMainMenuAfterThreeSeconds()
	{
		Scenes.Open("UISplashScreen");
		// 2.9 s is 145 frames and 0.2 s is 10 more, so the switch to the main menu lands between
		// those two runs.
		Player.Run(2.9f);
		Assert.Equal("UISplashScreen", Application.loadedLevelName);
		Player.Run(0.2f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuPromptsBeforeExitAndPlayOpensVehicleSelection()
	{
		Scenes.Open("UIMainMenu");
		var menu = Script<UIMainMenu>();
		// Opening the menu asks the ad network for a video, and here that only writes to the log.
		Assert.Contains("video ad", log.ToString());
		menu.OnExitClick();
		Assert.True(Shown("ExitPanel") && !Shown("GamePanel"));
		menu.OnNoClick();
		Assert.True(!Shown("ExitPanel") && Shown("GamePanel"));
		// Holding Escape for one frame opens the exit prompt, as the exit button does.
		Player.Frame(KeyCode.Escape);
		Assert.True(Shown("ExitPanel") && !Shown("GamePanel"));
		menu.OnMoreGamesClick();
		menu.OnYesClick();
		// Printed holds every line written to standard output since the test began, so this also
		// proves nothing else was printed.
		Assert.Equal(new[] { "open market://search?q=pub:Example Studio", "quit" }, Printed());
		Assert.True(Player.quit);
		// Player.quit only stops the host's read loop, so the test can keep calling handlers and
		// running frames.
		menu.OnRemoveAdsClick();
		Player.Frame();
		Assert.True(Shown("GamePanel") && !Shown("ExitPanel"));
		Script<UIMainMenu>().OnPlayClick();
		Player.Frame();
		Assert.Equal("UIVehicleSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonsFlipMusicValueAndTheIcon()
	{
		Scenes.Open("UIMainMenu");
		Script<UIMainMenu>().OnSoundClick();
		Player.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("MusicValue"));
		Assert.False(Shown("SoundIcon"));
		Scenes.Open("UIMainMenu");
		Assert.True(AudioListener.pause);
		Race(1).OnSoundClick();
		Player.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("MusicValue"));
		Assert.True(Shown("SoundIcon"));
	}

	[Fact]
	public void VehicleSelectionWrapsAndHidesNextForALockedCar()
	{
		// 2999 is one short of Car1's price of 3,000, so Next is hidden for it.
		PlayerPrefs.SetInt("GameScore", 2999);
		Scenes.Open("UIVehicleSelection");
		var selection = Script<VehicleSelection>();
		selection.ShowNext();
		Player.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("CarNo"));
		Assert.True(Shown("Car1") && !Shown("Car0") && !Shown("Next"));
		Assert.Equal("Unlock this Car with 3,000$.", TextOf("CarPrice"));
		selection.ShowPrevious();
		// From car 1, ShowPrevious goes to 0, and LeftArrow from 0 wraps around to 4. The
		// RightArrow after that wraps back to 0.
		Player.Frame(KeyCode.LeftArrow);
		Assert.Equal(4, PlayerPrefs.GetInt("CarNo"));
		Player.Frame(KeyCode.RightArrow);
		Player.Frame();
		Assert.True(Shown("Car0") && !Shown("Car4") && Shown("Next"));
		selection.ButtonNext();
		Player.Frame();
		Assert.Equal("UILevelSelection", Application.loadedLevelName);
		selection.ButtonBack();
		Player.Frame();
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CarPricesCompareTheScoreWithoutTakingIt()
	{
		// A score exactly equal to Car1's 3,000 is enough, but Car2's 6,000 is not. PlayerCoins
		// still reads 3000 because nothing is spent.
		PlayerPrefs.SetInt("GameScore", 3000);
		Scenes.Open("UIVehicleSelection");
		var selection = Script<VehicleSelection>();
		selection.ShowNext();
		Player.Frame();
		Assert.Equal("CONGRATULATIONS you have a New Car Now", TextOf("CarPrice"));
		Assert.True(Shown("Next"));
		selection.ShowNext();
		Player.Frame();
		Assert.Equal("Unlock this Car with 6,000$.", TextOf("CarPrice"));
		Assert.False(Shown("Next"));
		Assert.Equal("3000$", TextOf("PlayerCoins"));
		selection.ShowNext();
		Player.Frame();
		Assert.True(Shown("Car3") && Shown("Next") && TextOf("CarPrice") == "");
	}

	[Fact]
	public void TouchDragTurnsAllSixShowroomParts()
	{
		Scenes.Open("UIVehicleSelection");
		Player.Frame(touch: new Vector2(10, 0));
		Player.Frame(touch: new Vector2(10, 0));
		// Two frames of 10 units give -20 degrees of yaw on each of the six parts, one degree
		// against each unit of drag.
		Assert.All(Script<UICameraSwipe>().Vehicle, part => Assert.Equal(-20, part.eulerAngles.y, 0.01));
	}

	[Fact]
	public void StatBarsGrowTowardTheirTargetsAtHalfAUnitPerSecond()
	{
		Scenes.Open("UIVehicleSelection");
		var bars = Script<BarScale>();
		Player.Run(1);
		// The first second runs Open's frame plus 50 more, 1.02 s in all. At half a unit per
		// second Pick reaches about 0.51, and after two seconds it stops at its 0.8 target.
		Assert.Equal(0.5, bars.Pick.localScale.x, 0.02);
		Player.Run(1);
		Assert.Equal(0.8, bars.Pick.localScale.x, 0.001);
		Assert.Equal(0.6, bars.Brakes.localScale.x, 0.001);
	}

	[Fact]
	public void LevelSelectionUnlocksSelectsAndStartsALevel()
	{
		PlayerPrefs.SetInt("unlockedLevels", 3);
		Scenes.Open("UILevelSelection");
		var levels = Script<UILevelSelection>();
		Transform list = GameObject.Find("Levels").transform;
		bool Has(int level, string part) => list.GetChild(level - 1).FindChild(part).gameObject.active;
		Assert.True(!Has(2, "Lock") && !Has(3, "Lock") && Has(4, "Lock"));
		// A locked level can still be marked as selected, but Next then does not show the loading
		// screen.
		levels.OnLevelClick(4);
		levels.OnNextClick();
		Assert.True(Has(4, "Selected") && !Shown("LoadingScreen"));
		levels.OnLevelClick(3);
		Assert.True(Has(3, "Selected") && !Has(4, "Selected"));
		GamePlayValues.isLevelFailed = true;
		// Next on an unlocked level clears the failed flag and shows the loading screen. The level
		// itself loads on the frame that follows.
		levels.OnNextClick();
		Assert.True(Shown("LoadingScreen") && !GamePlayValues.isLevelFailed);
		Player.Frame();
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void OnAFirstRunLevelOneStartsAndLevelTwoIsLocked()
	{
		Scenes.Open("UILevelSelection");
		var levels = Script<UILevelSelection>();
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		levels.OnLevelClick(2);
		// Clicking the locked level 2 stores no level number, and 0 is GetInt's value for a
		// missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("levelNumber"));
		levels.OnLevelClick(1);
		levels.OnNextClick();
		Player.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionButtonsOpenTheirScenesAndStorePages()
	{
		Scenes.Open("UILevelSelection");
		var levels = Script<UILevelSelection>();
		// Seven icon indexes open only five store pages.
		for (int icon = 0; icon <= 6; icon++)
			levels.OnImageClicked(icon);
		Assert.Equal(Enumerable.Range(1, 5).Select(n => "open market://details?id=com.example.studio.game" + n), Printed());
		levels.OnFreeModeClick();
		Player.Frame();
		Assert.Equal("FreeMode", Application.loadedLevelName);
		levels.OnCareerClick();
		Player.Frame();
		Assert.Equal("UILevelSelection", Application.loadedLevelName);
		levels.OnBackClick();
		Player.Frame();
		Assert.Equal("UIVehicleSelection", Application.loadedLevelName);
	}
}
