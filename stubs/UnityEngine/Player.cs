// Stand-in for the Unity player loop: loads the host's scenes, wakes and starts components, and
// runs Update, coroutines and LateUpdate each frame of 0.02 s. It is not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float frameTime = 0.02f;
		/// <summary>The scene names of the build list, as the host gives them.</summary>
		public static string[] scenes;
		/// <summary>The host's scene builder: it makes the named scene's objects and wires them.</summary>
		public static Action<string> build;
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static string scene, pending;
		static readonly List<(IEnumerator routine, int frame, double due)> routines = new List<(IEnumerator, int, double)>();
		static int frame;
		static double clock;

		/// <summary>Runs one frame, with a key held down or one touch moved, if given.</summary>
		public static void Frame(KeyCode? key = null, Vector2? touch = null)
		{
			if (pending != null)
			{
				objects.Clear();
				components.Clear();
				routines.Clear();
				scene = pending;
				pending = null;
				build(scene);
			}
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			Input.key = key;
			Input.touch = touch;
			foreach (Component component in components.ToArray())
			{
				if (!component.woken && component.gameObject.activeInHierarchy)
				{
					component.woken = true;
					Call(component, "Awake");
					Call(component, "OnEnable");
				}
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Running())
				Call(behaviour, "Update");
			foreach (var waiting in routines.ToArray())
			{
				if (waiting.frame < frame && waiting.due <= clock)
				{
					routines.Remove(waiting);
					Resume(waiting.routine);
				}
			}
			foreach (MonoBehaviour behaviour in Running())
				Call(behaviour, "LateUpdate");
			Input.key = null;
			Input.touch = null;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++)
				Frame();
		}

		static MonoBehaviour[] Running() =>
			components.OfType<MonoBehaviour>().Where(b => b.woken && b.enabled && b.gameObject.activeInHierarchy).ToArray();

		/// <summary>Script methods are private and found by name, as the engine finds them.</summary>
		internal static void Call(Component component, string method) =>
			component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);

		/// <summary>Runs a coroutine to its next yield: null or 0 waits a frame, WaitForSeconds scaled time.</summary>
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, frame, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
