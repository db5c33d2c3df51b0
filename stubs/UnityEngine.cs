// Stand-in for the Unity engine: only the members that the plug-in calls, run in a plain process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
		public string name;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			all.Add(this);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			// Only Awake runs here; Unity also calls OnEnable, and Start before the next update.
			component.Call("Awake");
			return component;
		}
	}

	public class MonoBehaviour
	{
		internal readonly List<(string name, IEnumerator routine)> routines = new List<(string, IEnumerator)>();
		public GameObject gameObject { get; internal set; }

		// No scene is ever unloaded here, so every object already lives on.
		public static void DontDestroyOnLoad(GameObject target) { }

		public void StartCoroutine(IEnumerator routine) => Begin(null, routine);

		public void StartCoroutine(string methodName, object value) => Begin(methodName, (IEnumerator)Call(methodName, value));

		public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

		// Runs the coroutine to its first yield at once; Engine.Frame steps it on.
		void Begin(string name, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((name, routine));
		}

		internal object Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	// Stand-in only: the calls that the host, in the Unity player's place, makes.
	public static class Engine
	{
		internal static readonly Queue<(string obj, string method, string message)> messages = new Queue<(string, string, string)>();
		static Touch? next;

		// One frame: delivers the queued messages, steps every running coroutine, then calls each LateUpdate.
		public static void Frame()
		{
			Input.touch = next;
			next = null;
			for (int n = messages.Count; n > 0; n--)
			{
				var m = messages.Dequeue();
				foreach (MonoBehaviour c in Components().Where(c => c.gameObject.name == m.obj)) c.Call(m.method, m.message);
			}
			foreach (MonoBehaviour c in Components())
				foreach (var r in c.routines.ToArray())
					if (c.routines.Contains(r) && !r.routine.MoveNext()) c.routines.Remove(r);
			foreach (MonoBehaviour c in Components()) c.Call("LateUpdate");
		}

		// Puts a touch down at (x, y) for the next frame.
		public static void TouchDown(float x, float y) => next = new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) };

		static MonoBehaviour[] Components() => GameObject.all.SelectMany(g => g.components).ToArray();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
	}

	public class WWW
	{
		public readonly string text;

		public WWW(string url) { text = File.ReadAllText(url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Memory only, unlike Unity, which keeps the values on disk across runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public static class Input
	{
		internal static Touch? touch;

		public static int touchCount => touch == null ? 0 : 1;

		public static Touch GetTouch(int index) => touch.Value;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began }

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
}
