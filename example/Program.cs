// The start: plays the Unity player's part. It builds each scene's objects as the engine would load
// them from the scene files, runs the frames on the engine stand-in, and turns the commands typed on
// standard input into a player's clicks, keys and touches.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scenes.Open puts the splash scene up before the first command is read. Every command after that
// acts on whatever scene is loaded when it arrives.
Scenes.Open("UISplashScreen");
string line;
// The loop ends when Application.Quit sets Player.quit, as the main menu's Yes button does. It
// also ends when standard input runs out and ReadLine gives null.
while (!Player.quit && (line = Console.ReadLine()) != null)
{
	// Empty entries are dropped, so extra spaces do no harm. A blank line gives no words,
	// FirstOrDefault turns that into null, and the null case does nothing.
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		switch (words.FirstOrDefault())
		{
			case null: break;
			// Invariant culture makes "0.5" parse the same in every locale. Player.Run rounds
			// seconds / 0.02 to a frame count, so "wait 1" runs 50 frames.
			case "wait": Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			// Each word after the method name is parsed as an int and boxed, because Invoke takes
			// an object array. "click OnLevelClick 3" calls OnLevelClick(3); a wrong count or type
			// of argument throws into the catch below.
			case "click": Scenes.Click(words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray()); break;
			// The key is held for that one frame only. A name that is not a KeyCode member throws
			// and is reported below.
			case "key": Player.Frame(Enum.Parse<KeyCode>(words[1])); break;
			case "swipe": Player.Frame(touch: new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), 0)); break;
			// Stands in for the car reaching the goal, whose script is not in the files.
			case "finish": GamePlayValues.islevelCompleted = true; break;
			case "show": Scenes.Show(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
	catch (Exception error)
	{
		// Invoke wraps an exception thrown inside the called method, so the inner message is the
		// one worth printing. Parse errors and a missing word have no inner exception and print
		// their own message, and the loop goes on.
		Console.WriteLine((error.InnerException ?? error).Message);
	}
}

/// <summary>The build list and a builder for each scene, standing in for the scene files.</summary>
public static class Scenes
{
	/// <summary>
	/// The order fixes the indexes that Application.loadedLevel reports: the four menus are 0 to 3,
	/// Level1 to Level10 are 4 to 13, and FreeMode is 14.
	/// </summary>
	public static readonly string[] List = new[] { "UISplashScreen", "UIMainMenu", "UIVehicleSelection", "UILevelSelection" }
		.Concat(Enumerable.Range(1, 10).Select(n => "Level" + n)).Append("FreeMode").ToArray();

	/// <summary>Loads a scene as the player does: it comes in at the first frame.</summary>
	public static void Open(string scene)
	{
		// The list and the builder must be set before LoadLevel, which checks the name against
		// Player.scenes and only logs when the name is missing.
		Player.scenes = List;
		Player.build = Build;
		Application.LoadLevel(scene);
		// LoadLevel only marks the scene pending. This frame then clears the old objects, builds
		// the new ones and runs their Awake, OnEnable and Start, so the scene is live when Open
		// returns.
		Player.Frame();
	}

	/// <summary>A button's onClick: the public method of the active script in the scene that has it.</summary>
	public static void Click(string method, object[] arguments)
	{
		// Objects are searched in creation order and scripts in the order they were added. Only
		// the first enabled script on an active object that has a public method of that name is
		// called.
		MonoBehaviour script = Player.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(s => s.enabled && s.GetType().GetMethod(method) != null);
		if (script == null)
			Console.WriteLine("nothing to click for " + method);
		else
			script.GetType().GetMethod(method).Invoke(script, arguments);
	}

	/// <summary>The renderer's stand-in: what a player would see of each active object.</summary>
	public static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("time scale: " + Time.timeScale + ", audio paused: " + AudioListener.pause);
		foreach (GameObject root in Player.objects.Where(o => o.transform.parent == null).ToArray())
			Show(root.transform, 0);
	}

	static void Show(Transform transform, int depth)
	{
		// An inactive object hides its whole subtree, so none of its children are printed.
		if (!transform.gameObject.active)
			return;
		string seen = new string(' ', 2 * depth) + transform.name;
		if (transform.GetComponent<Text>() is Text text)
			seen += " \"" + text.text + "\"";
		if (transform.GetComponent<Image>() is Image image)
			seen += " " + image.color + " " + (image.overrideSprite ?? image.sprite)?.name;
		if (transform.GetComponent<Button>() is Button button && !button.interactable)
			seen += " (cannot be pressed)";
		// Scale is printed only when it is not 1, so a stat bar at 0.8 prints "scale 0.8".
		if (transform.localScale.x != 1)
			seen += " scale " + transform.localScale.x.ToString("0.##");
		if (transform.eulerAngles.y != 0)
			seen += " yaw " + transform.eulerAngles.y.ToString("0.#");
		if (transform.GetComponent<VehicleCamera>() != null)
			seen += " camera at " + transform.position;
		if (transform.GetComponent<Animator>() is Animator animator)
			seen += " animator speed " + animator.speed;
		// A disabled AudioSource is left out, so the level-fail sound shows only once something
		// enables it.
		if (transform.GetComponent<AudioSource>() is AudioSource sound && sound.enabled)
			seen += " sound";
		Console.WriteLine(seen.TrimEnd());
		for (int i = 0; i < transform.childCount; i++)
			Show(transform.GetChild(i), depth + 1);
	}

	/// <summary>
	/// The GameObject constructor registers the object in Player.objects and adds the given types.
	/// SetActive comes last, so an inactive object is built, but its scripts are not woken until it
	/// and its parents are active.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] types)
	{
		var made = new GameObject(name, types);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
		Make(name, parent, active).AddComponent<T>();

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Asking for RectTransform replaces the plain transform, which is why the cast holds. An x
	/// scale of 0 makes each bar start empty.
	/// </summary>
	static RectTransform Bar(string name, Component parent)
	{
		var bar = (RectTransform)Make(name, parent.gameObject, true, typeof(RectTransform)).transform;
		bar.localScale = new Vector3(0, 1, 1);
		return bar;
	}

	static Image Picture(string name, GameObject parent) => Make(name, parent, true, typeof(Image)).GetComponent<Image>();

	/// <summary>
	/// Player.Frame calls this with the pending scene after the object lists are cleared. Level1 to
	/// Level10 and FreeMode all fall to the default case.
	/// </summary>
	static void Build(string scene)
	{
		switch (scene)
		{
			case "UISplashScreen":
				Add<UISplashScreen>("UISplashScreen");
				break;
			case "UIMainMenu":
				var menu = Make("UIMainMenu", null, true, typeof(AudioSource)).AddComponent<UIMainMenu>();
				menu.gamePanel = Make("GamePanel", menu.gameObject);
				menu.exitPanel = Make("ExitPanel", menu.gameObject, false);
				menu.soundImg = Picture("SoundIcon", menu.gameObject).gameObject;
				break;
			case "UIVehicleSelection":
				var selection = Add<VehicleSelection>("VehicleSelection");
				selection.GOList = Enumerable.Range(0, 5).Select(n => Make("Car" + n, selection.gameObject)).ToArray();
				selection.btnNext = Make("Next", selection.gameObject);
				selection.playerCoinText = Label("PlayerCoins", selection.gameObject);
				selection.carCoinText = Label("CarPrice", selection.gameObject);
				var swipe = Add<UICameraSwipe>("UICameraSwipe");
				// Six transforms are listed: the five cars plus the Showroom, so a swipe turns
				// them all together.
				swipe.Vehicle = selection.GOList.Select(car => car.transform).Append(Make("Showroom", swipe.gameObject).transform).ToArray();
				var bars = Add<BarScale>("BarScale");
				bars.Pick = Bar("Pick", bars);
				bars.Brakes = Bar("Brakes", bars);
				bars.Power = Bar("Power", bars);
				bars.MyPick = 0.8f;
				bars.MyBrake = 0.6f;
				bars.MyPower = 0.7f;
				break;
			case "UILevelSelection":
				var levels = Add<UILevelSelection>("UILevelSelection");
				levels.totalLevels = 10;
				levels.levelsSelection = Make("Levels");
				for (int n = 1; n <= levels.totalLevels; n++)
				{
					// Levels are made in order, so child n - 1 of Levels is level n.
					GameObject level = Make("Level" + n, levels.levelsSelection);
					// Level 1 is authored without its lock.
					Make("Lock", level, n > 1);
					Make("Selected", level, false);
				}
				levels.loadingScreen = Make("LoadingScreen", null, false);
				break;
			default:
				BuildRace();
				break;
		}
	}

	/// <summary>Level1 to Level10 and FreeMode. The timer comes before the controller, so that the
	/// completed panel shows the score with the time bonus.</summary>
	static void BuildRace()
	{
		// The timer is made inactive, so its scripts are neither woken nor updated until the timer
		// object is shown.
		var timer = Add<TimeController>("Timer", null, false);
		timer.minuites = 2;
		timer.threeStarMins = 1;
		timer.twoStarSeconds = 30;
		timer.timerText = Label("TimerText", timer.gameObject);
		Make("LevelFail", null, true, typeof(AudioSource)).GetComponent<AudioSource>().enabled = false;
		var ui = Add<UINController>("UINController");
		ui.timeController = timer.gameObject;
		ui.StatementPanel = Make("StatementPanel", ui.gameObject);
		Text statement = Label("Statement", ui.StatementPanel, "Reach the finish line before the time runs out!");
		statement.gameObject.AddComponent<MissionStatement>().Statementtext = statement;
		ui.gamePlay = Make("GamePlay", ui.gameObject);
		ui.scoreText = Label("Score", ui.gamePlay);
		ui.nitro = Make("Nitro", ui.gamePlay);
		ui.Race = Make("Race", ui.gamePlay, false);
		ui.Brake = Make("Brake", ui.gamePlay, false);
		ui.Reverse = Make("Reverse", ui.gamePlay, false);
		ui.LeftTurn = Make("LeftTurn", ui.gamePlay, false);
		ui.RightTurn = Make("RightTurn", ui.gamePlay, false);
		ui.soundImg = Picture("SoundIcon", ui.gamePlay).gameObject;
		Make("Buttons", ui.gamePlay, true, typeof(Button));
		Make("Accelerometer", ui.gamePlay, true, typeof(Button));
		// Index 0 is the music-on sprite and index 1 the music-off one. The On button starts with
		// index 0.
		ui.musicImages = new[] { new Sprite { name = "MusicOn" }, new Sprite { name = "MusicOff" } };
		Make("On", ui.gamePlay, true, typeof(Image), typeof(Button)).GetComponent<Image>().sprite = ui.musicImages[0];
		ui.gamePaused = Make("GamePaused", ui.gameObject, false);
		ui.pausedScoreText = Label("PausedScore", ui.gamePaused);
		ui.levelCompleted = Make("LevelCompleted", ui.gameObject, false);
		ui.completedScoreText = Label("CompletedScore", ui.levelCompleted);
		timer.star1 = Picture("Star1", ui.levelCompleted);
		timer.star2 = Picture("Star2", ui.levelCompleted);
		timer.star3 = Picture("Star3", ui.levelCompleted);
		ui.levelFailed = Make("LevelFailed", ui.gameObject, false);
		ui.failedScoreText = Label("FailedScore", ui.levelFailed);
		var cars = Add<SelectedCarController>("SelectedCarController");
		// All five cars start inactive, and the stored car number decides which one is shown.
		cars.Cars = Enumerable.Range(0, 5).Select(n => Make("Car" + n, cars.gameObject, false)).ToArray();
		// One camera script is handed to both the car controller and the UI controller.
		cars.sm = ui.vc = Add<VehicleCamera>("Camera");
		// With the target's yaw at 0, the camera sits 6.1 behind and 1 above the car: a car at (5,
		// 0, 5) puts the camera at (5, 1, -1.1).
		ui.vc.distance = 6.1f;
		ui.vc.height = 1;
		ui.vc.Angle = 13.44f;
		Make("Obstacle", null, true, typeof(Animator), typeof(animationSpeedController));
	}
}
