// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, with the
// behaviour they rely on, so that they run under .NET. Host is the stand-in's own: through it the host
// program (example/, tests) names the build's scenes, presses keys and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// A destroyed object reads as null, as in Unity.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => (bool)a == (bool)b && (!a || ReferenceEquals (a, b));
		public static bool operator != (Object a, Object b) => !(a == b);

		public static T[] FindObjectsOfType<T> () where T : Object =>
			GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();
		public static Object FindObjectOfType (Type type) => FindObjectsOfType<Component> ().FirstOrDefault (type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string name;
		public Transform transform { get; }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			all.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			Host.Refresh ();
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Host.Refresh ();
			return component;
		}

		public static GameObject Find (string name) => all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// In this stub, a message that no component handles is silently ignored, and only public
		/// methods are found. Unity logs an error when there is no receiver and also calls private
		/// methods.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToList ())
				c.GetType ().GetMethod (methodName)?.Invoke (c, new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Transform parent { get; set; }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal int frame;
		internal double until;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, live, started;
		internal List<Coroutine> routines = new List<Coroutine> ();

		// Runs the routine to its first yield at once; an inactive object can't start one.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (!live) {
				Debug.LogError ("Coroutine not started: " + gameObject.name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine { routine = routine };
			routines.Add (c);
			Resume (c);
			return c;
		}

		// Stops only a routine started with this same enumerator.
		public void StopCoroutine (IEnumerator routine) => routines.RemoveAll (c => c.routine == routine);
		public void StopAllCoroutines () => routines.Clear ();
		public static void print (object message) => Debug.Log (message);

		internal void Resume (Coroutine c)
		{
			if (!c.routine.MoveNext ()) {
				routines.Remove (c);
				return;
			}
			c.frame = Host.frame;
			// Only WaitForSeconds delays a routine here; every other yielded value waits one
			// frame. In Unity, a yielded Coroutine or other yield instruction waits for that to
			// finish.
			c.until = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal void Call (string message) =>
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	public static class Host
	{
		// The scenes of the build, in build index order.
		public static List<string> scenes = new List<string> ();
		internal static int frame;
		internal static bool loading;
		static List<Action> later = new List<Action> ();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		public static void Press (KeyCode key) => pressed.Add (key);

		// Runs one frame: what was left for it, Start where due, Update, then the coroutines that are due.
		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = pressed;
			pressed = new HashSet<KeyCode> ();
			List<Action> due = later;
			later = new List<Action> ();
			due.ForEach (a => a ());
			foreach (MonoBehaviour b in Behaviours ())
				if (b.live && !b.started) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.live)
					b.Call ("Update");
			foreach (MonoBehaviour b in Behaviours ())
				foreach (Coroutine c in b.routines.ToList ())
					if (b.live && b.routines.Contains (c) && c.frame < frame && Time.time >= c.until - 1e-4)
						b.Resume (c);
			SceneManagement.SceneManager.Tick ();
		}

		// What an SDK answers on a later frame.
		internal static void Later (Action action) => later.Add (action);

		static List<MonoBehaviour> Behaviours () => GameObject.all.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		// Awake once and OnEnable as a behaviour becomes active in the hierarchy, OnDisable as it stops
		// being, which also ends its coroutines.
		internal static void Refresh ()
		{
			if (loading)
				return;
			foreach (MonoBehaviour b in Behaviours ()) {
				bool on = b.gameObject.activeInHierarchy;
				if (on && !b.live) {
					b.live = true;
					if (!b.awoken) {
						b.awoken = true;
						b.Call ("Awake");
					}
					b.Call ("OnEnable");
				} else if (!on && b.live) {
					b.live = false;
					b.routines.Clear ();
					b.Call ("OnDisable");
				}
			}
		}

		// Destroys every object, as a scene switch does.
		internal static void DestroyAll ()
		{
			foreach (GameObject g in GameObject.all) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			Refresh ();
			GameObject.all.Clear ();
		}
	}

	public static class Resources
	{
		// Inactive objects too.
		public static T[] FindObjectsOfTypeAll<T> () where T : Object => GameObject.all.SelectMany (g => g.components).OfType<T> ().ToArray ();
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static double time;
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		/// <summary>
		/// Values are kept in memory for the run only and are lost on exit, whereas Unity stores
		/// PlayerPrefs on disk.
		/// </summary>
		public static int GetInt (string key) => ints.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
	}

	public static class Application
	{
		/// <summary>
		/// A fixed value here; Unity gives the app's own identifier.
		/// </summary>
		public static string identifier = "com.sample.game";
		public static event Action quitting;
		/// <summary>
		/// This only raises quitting and the program goes on; Unity raises quitting and then closes
		/// the application.
		/// </summary>
		public static void Quit () => quitting?.Invoke ();
		/// <summary>
		/// Prints the link instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) => Math.Clamp (value, 0f, 1f);
		public static int FloorToInt (float f) => (int)Math.Floor (f);
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * (float)random.NextDouble ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.Error.WriteLine (message);
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;
		// Stand-in only: the clips played, in order.
		public List<AudioClip> played = new List<AudioClip> ();
		public void PlayOneShot (AudioClip clip) => played.Add (clip);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Component
	{
		// Stand-in only: the last trigger set.
		public string trigger;
		public void SetTrigger (string name) => trigger = name;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	public class SerializeField : Attribute { }
}
