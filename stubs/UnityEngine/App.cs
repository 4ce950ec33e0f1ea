// Stand-in for the Unity engine: application, time, screen, input, prefs, logs and the Android bridge.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Host is this stand-in's own platform, the one a run has unless the host sets another.
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, Host }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index)
		{
			Engine.nextLevel = index;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the host set, as seen in the frame that follows.
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, wasHeld, hostHeld;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> (), lastKeys = new HashSet<KeyCode> (), hostKeys = new HashSet<KeyCode> ();
		internal static Touch[] touches = new Touch[0];

		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static bool GetMouseButton (int button) { return held; }
		public static bool GetMouseButtonDown (int button) { return held && !wasHeld; }
		public static bool GetMouseButtonUp (int button) { return !held && wasHeld; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key) && !lastKeys.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !keys.Contains (key) && lastKeys.Contains (key); }

		internal static void NextFrame ()
		{
			wasHeld = held;
			held = hostHeld;
			lastKeys = keys;
			keys = new HashSet<KeyCode> (hostKeys);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return ints.ContainsKey (key) ? ints [key] : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Debug
	{
		// Kept for the host to read, as a player's log is, instead of flooding the console.
		public static List<string> log = new List<string> ();

		public static void Log (object message) { log.Add (message + ""); }
		internal static void LogError (object message) { log.Add ("Error: " + message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate () { vibrations++; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent (Type requiredComponent) { } }

	// Android's Java bridge: no Java here, each call is kept in calls for the host to read.
	public class AndroidJavaObject
	{
		public static List<string> calls = new List<string> ();
		protected string javaName;

		internal AndroidJavaObject (string javaName) { this.javaName = javaName; }

		public void Call (string methodName) { calls.Add (javaName + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T CallStatic<T> (string methodName)
		{
			calls.Add (javaName + "." + methodName);
			return (T)(object)new AndroidJavaObject (javaName + "." + methodName + "()");
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}
