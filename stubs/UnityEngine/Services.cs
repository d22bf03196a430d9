// Stand-in for the Unity engine's static services (time, input, stored preferences, log, scene
// loading) and small value types, with only the members that are called. It is not the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({Round(x)}, {Round(y)}, {Round(z)})";
		// Adding 0 turns a rounded -0 into 0.
		static double Round(float value) => Math.Round(value, 2) + 0;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	/// <summary>What the player holds this frame; Player.Frame sets it for one frame.</summary>
	public static class Input
	{
		internal static KeyCode? key;
		internal static Vector2? touch;
		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => new Touch { deltaPosition = touch.Value };
		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	/// <summary>Kept in a small file in the working folder, so a later run goes on from there.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	/// <summary>The engine's log goes to standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static int loadedLevel => Array.IndexOf(Player.scenes, Player.scene);
		public static string loadedLevelName => Player.scene;

		public static void LoadLevel(int index) => LoadLevel(Player.scenes[index]);

		/// <summary>Takes effect at the next frame.</summary>
		public static void LoadLevel(string name)
		{
			if (Array.IndexOf(Player.scenes, name) < 0)
				Debug.Log("Level '" + name + "' is not in the build list");
			else
				Player.pending = name;
		}

		/// <summary>No store or browser here: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Player.quit = true;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>No sound is played here.</summary>
		public bool isPlaying => false;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}

	public class Sprite : Object
	{
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
