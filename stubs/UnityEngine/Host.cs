// Stand-in for the Unity engine (not Unity itself): the frame loop, time, input, screen and
// application. Host is what the host program (stubs/Player) uses to build scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly Dictionary<string, object> androidStatics = new Dictionary<string, object> ();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static int frame, levelFrame;
		internal static string levelToLoad;
		private static GameObject click;

		public static bool Stopped { get; set; }

		public static IList<GameObject> Objects { get { return objects.AsReadOnly (); } }

		// The strings that GUI drew this frame.
		public static IList<string> Drawn { get { return GUI.drawn.AsReadOnly (); } }

		public static void RegisterScene (string name, Action build)
		{
			scenes [name] = build;
		}

		public static void RegisterPrefab (string path, Func<GameObject> build)
		{
			prefabs [path] = new GameObject (path, build);
		}

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void SetLanguage (SystemLanguage language)
		{
			Application.systemLanguage = language;
		}

		public static void SetAndroidStatic (string className, string fieldName, object value)
		{
			androidStatics [className + "." + fieldName] = value;
		}

		// The input of the next frame: the button held or not, the pointer, a key pressed, and the
		// object that a release over it clicks.
		public static void SetInput (bool button, Vector3 mousePosition, KeyCode key, GameObject clicked)
		{
			Input.button = button;
			Input.mousePosition = mousePosition;
			Input.key = key;
			click = clicked;
		}

		public static void Load (string scene)
		{
			foreach (GameObject go in objects.ToArray ()) {
				DestroyNow (go);
			}
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			levelFrame = frame;
			Application.loadedLevelName = scene;
			Console.WriteLine ("scene: " + scene);
			scenes [scene] ();
		}

		public static void Step ()
		{
			frame++;
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour b = behaviours [i];
				if (!b.started && Runs (b)) {
					b.started = true;
					Call (b, "Start");
				}
			}
			if (click != null && click.activeInHierarchy && !Input.button) {
				click.SendMessage ("OnMouseUpAsButton");
			}
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (b.started && Runs (b)) {
					Call (b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.owner.destroyed) {
					coroutines.Remove (c);
				} else if (Ready (c)) {
					Advance (c);
				}
			}
			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (b.started && Runs (b)) {
					Call (b, "OnGUI");
				}
			}
			foreach (Object o in destroyQueue.ToArray ()) {
				DestroyNow (o);
			}
			destroyQueue.Clear ();
			if (levelToLoad != null) {
				string scene = levelToLoad;
				levelToLoad = null;
				Load (scene);
			}
			Input.lastButton = Input.button;
			Input.key = KeyCode.None;
			click = null;
		}

		private static bool Runs (MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		// Calls a script's method by name, private ones too; an exception is logged and the frame
		// goes on, as in Unity.
		internal static void Call (Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine (owner, routine);
			Advance (c);
			if (!c.done) {
				coroutines.Add (c);
			}
			return c;
		}

		private static bool Ready (Coroutine c)
		{
			if (c.wait is WaitForSeconds) {
				return Time.time >= c.waitUntil;
			}
			if (c.wait is WWW) {
				return ((WWW)c.wait).isDone;
			}
			if (c.wait is Coroutine) {
				return ((Coroutine)c.wait).done;
			}
			return frame > c.waitFrame;
		}

		private static void Advance (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ()) {
					Finish (c);
					return;
				}
			} catch (Exception e) {
				Debug.LogError (e);
				Finish (c);
				return;
			}
			c.wait = c.routine.Current;
			c.waitFrame = frame;
			if (c.wait is WaitForSeconds) {
				c.waitUntil = Time.time + ((WaitForSeconds)c.wait).seconds;
			}
		}

		private static void Finish (Coroutine c)
		{
			c.done = true;
			coroutines.Remove (c);
		}

		private static void DestroyNow (Object o)
		{
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				behaviours.Remove (c as MonoBehaviour);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				DestroyNow (child.gameObject);
			}
			foreach (Component c in go.components) {
				c.destroyed = true;
				behaviours.Remove (c as MonoBehaviour);
			}
			go.destroyed = true;
			objects.Remove (go);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step of 0.02 seconds a frame, which time and timeSinceLevelLoad also count by;
		/// Unity measures real elapsed time.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }

		public static float time { get { return (float)(Host.frame * 0.02); } }

		public static float timeSinceLevelLoad { get { return (float)((Host.frame - Host.levelFrame) * 0.02); } }
	}

	public enum KeyCode
	{
		None,
		Escape,
		Delete
	}

	public static class Input
	{
		internal static bool button, lastButton;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int index)
		{
			// Only button 0 is tracked, so any other index gives false; Unity reports each mouse
			// button.
			return index == 0 && button && !lastButton;
		}

		public static bool GetMouseButtonUp (int index)
		{
			return index == 0 && !button && lastButton;
		}

		public static bool GetMouseButton (int index)
		{
			return index == 0 && button;
		}

		public static bool GetKeyDown (KeyCode k)
		{
			return k != KeyCode.None && k == key;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed until Host.SetScreen changes it; Unity reports the real screen size.
		/// </summary>
		public static int width { get; internal set; } = 1080;

		public static int height { get; internal set; } = 1920;

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Taken from LANG once: Japanese when it starts with ja, else English; Unity reports the
		/// system's own language.
		/// </summary>
		public static SystemLanguage systemLanguage { get; internal set; } =
			(Environment.GetEnvironmentVariable ("LANG") ?? "").StartsWith ("ja") ? SystemLanguage.Japanese : SystemLanguage.English;

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name)
		{
			Host.levelToLoad = name;
		}

		/// <summary>
		/// Prints and sets Host.Stopped instead of closing; Unity ends the application.
		/// </summary>
		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Host.Stopped = true;
		}

		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("url: " + url);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Always true here; Unity is true only in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine ("error: " + message);
		}
	}
}
