using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a first run: nothing stored, the flags as at start, normal time.
/// What the game prints and logs is kept for the test to read.</summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		foreach (var flag in typeof(GamePlayValues).GetFields())
			flag.SetValue(null, flag.Name == "isMusicOn");
		Time.timeScale = 1;
		AudioListener.pause = false;
		Player.quit = false;
		Console.SetOut(output);
		Console.SetError(log);
	}

	protected static T Script<T>() => Player.objects.Select(o => o.GetComponent<T>()).First(script => script != null);
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected string[] Printed() => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

	/// <summary>Starts the race of a level, as the level selection leaves it.</summary>
	protected static UINController Race(int level)
	{
		PlayerPrefs.SetInt("levelNumber", level);
		Scenes.Open("Level" + level);
		return Script<UINController>();
	}
}
