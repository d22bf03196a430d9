// Stand-in for the Unity engine (UnityEngine): game objects, components and transforms, with only
// the members that the game's scripts, the example and the tests call. It is not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		bool isActive = true;
		readonly List<Component> components = new List<Component>();

		/// <summary>Adding a Transform type (RectTransform) replaces the plain transform, as in Unity.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Player.objects.Add(this);
			foreach (Type type in types)
				AddComponent(type);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public bool active { get => isActive; set => isActive = value; }
		public bool activeInHierarchy => isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here. Unity calls OnEnable and OnDisable on the object's scripts
		/// as it turns on or off.
		/// </summary>
		public void SetActive(bool value) => isActive = value;

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			if (component is Transform replacement)
				transform = replacement;
			else
			{
				components.Add(component);
				Player.components.Add(component);
			}
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		/// <summary>
		/// Transforms are kept out of the list, so GetComponent&lt;Transform&gt;() gives null here.
		/// In Unity it returns the object's transform.
		/// </summary>
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>Only active objects are found.</summary>
		public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
	}

	public class Component : Object
	{
		internal bool woken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Player.Resume(routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Player.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain field that does not follow the parent. In Unity, moving a parent moves
		/// its children.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);
	}

	public class RectTransform : Transform
	{
	}
}
