// Stand-in for the Unity engine: the player loop, and the few calls a host makes to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public double resumeAt;
			public int yieldedIn;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Object> destroying = new List<Object> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static int? nextLevel;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static double clock;
		static int frame;

		// The length of a frame in seconds, before Time.timeScale.
		public static float frameLength = 1 / 60f;

		static Engine ()
		{
			Reset ();
		}

		// A new start: an empty scene, time, input, prefs and logs as at launch.
		public static void Reset ()
		{
			scene.Clear ();
			destroying.Clear ();
			routines.Clear ();
			touching.Clear ();
			nextLevel = null;
			clock = 0;
			frame = 0;
			frameLength = 1 / 60f;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.Host;
			Screen.width = 800;
			Screen.height = 480;
			Input.mouse = new Vector3 ();
			Input.held = Input.wasHeld = Input.hostHeld = false;
			Input.keys.Clear ();
			Input.lastKeys.Clear ();
			Input.hostKeys.Clear ();
			Input.touches = new Touch[0];
			Input.acceleration = new Vector3 ();
			PlayerPrefs.ints.Clear ();
			Debug.log.Clear ();
			AndroidJavaObject.calls.Clear ();
			Handheld.vibrations = 0;
		}

		// Input, as the host sets it: the pointer pressed at a screen point or let go, keys, touches.
		public static void Press (Vector3 screenPoint)
		{
			Input.mouse = screenPoint;
			Input.hostHeld = true;
		}

		public static void Release ()
		{
			Input.hostHeld = false;
		}

		public static void Key (KeyCode key, bool down)
		{
			if (down)
				Input.hostKeys.Add (key);
			else
				Input.hostKeys.Remove (key);
		}

		public static void Touches (params Touch[] touches)
		{
			Input.touches = touches;
		}

		// A tap on an object as seen through a camera: pressed for a frame, then let go for a frame.
		public static void Tap (GameObject target, Camera camera)
		{
			Press (camera.WorldToScreenPoint (target.transform.position));
			Frame ();
			Release ();
			Frame ();
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		public static void Seconds (float seconds)
		{
			Frames ((int)Math.Ceiling (seconds / frameLength - 1e-4));
		}

		public static void Frame ()
		{
			frame++;
			Input.NextFrame ();
			Time.deltaTime = frameLength * Time.timeScale;
			clock += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			StartPending ();
			Contacts ();
			RaycastHit hit;
			if (Input.GetMouseButtonDown (0) && Camera.main != null && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit))
				Send (hit.collider.gameObject, "OnMouseDown", null);
			// FixedUpdate runs once per frame here, unlike Unity, which runs it on its own fixed
			// step, zero or more times a frame.
			Call ("FixedUpdate");
			Call ("Update");
			foreach (Routine r in routines.ToList ())
				if (routines.Contains (r) && r.yieldedIn < frame && clock >= r.resumeAt - 1e-6)
					Step (r);
			Call ("LateUpdate");
			EndFrame ();
		}

		static IEnumerable<Behaviour> Live ()
		{
			return scene.ToList ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Behaviour> ().ToList ());
		}

		// Awake then Start, once each, before a behaviour's first Update; inactive objects and
		// disabled behaviours wait.
		static void StartPending ()
		{
			for (bool more = true; more;) {
				more = false;
				foreach (Behaviour b in Live ().Where (b => !b.awoken).ToList ()) {
					b.awoken = true;
					Invoke (b, "Awake", null);
					more = true;
				}
				foreach (Behaviour b in Live ().Where (b => b.enabled && !b.started).ToList ()) {
					if (!b.gameObject.activeInHierarchy || !b.enabled || b.destroyed)
						continue;
					b.started = true;
					Invoke (b, "Start", null);
					more = true;
				}
			}
		}

		static void Call (string message)
		{
			foreach (Behaviour b in Live ().ToList ())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Invoke (b, message, null);
		}

		internal static IEnumerable<Collider> Colliders ()
		{
			return scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ())
				.Where (c => c.enabled && !(c is WheelCollider));
		}

		/// <summary>
		/// Only enter messages are sent here, with no Stay or Exit as Unity has, and triggers fire
		/// with no Rigidbody on either side, which Unity needs (or a CharacterController).
		/// </summary>
		static void Contacts ()
		{
			List<Collider> all = Colliders ().ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if (a.gameObject == b.gameObject || !a.Overlaps (b))
						continue;
					now.Add ((a, b));
					bool begins = !touching.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (begins) {
							Send (a.gameObject, "OnTriggerEnter", b);
							Send (b.gameObject, "OnTriggerEnter", a);
						}
						continue;
					}
					bool controller = a is CharacterController || b is CharacterController;
					if (begins && !controller && (a.GetComponent<Rigidbody> () != null || b.GetComponent<Rigidbody> () != null)) {
						Send (a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Send (b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
					// Sent every frame the overlap lasts, moving or not, where Unity sends it only
					// from CharacterController.Move.
					if (a is CharacterController)
						Send (a.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = b });
					if (b is CharacterController)
						Send (b.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = a });
				}
			touching = now;
		}

		static MethodInfo Find (Type type, string name, bool withArgument)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length == (withArgument ? 1 : 0))
						return m;
			return null;
		}

		static object Invoke (Behaviour b, string name, object argument)
		{
			MethodInfo m = b is MonoBehaviour ? Find (b.GetType (), name, argument != null) : null;
			return m == null ? null : Run (m, b, argument != null ? new[] { argument } : null);
		}

		// Calls the found method, letting the script's own exception through as it was thrown.
		static object Run (MethodInfo m, Behaviour b, object[] arguments)
		{
			try {
				return m.Invoke (b, arguments);
			} catch (TargetInvocationException e) {
				// A script's exception stops the frame and reaches the host, unlike Unity, which
				// logs it and goes on.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		// Calls the method on every MonoBehaviour of the object; false when none has it.
		internal static bool Send (GameObject target, string name, object argument)
		{
			bool received = false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = Find (b.GetType (), name, argument != null);
				if (m != null) {
					received = true;
					Run (m, b, argument != null ? new[] { argument } : null);
				}
			}
			return received;
		}

		internal static void StartRoutine (MonoBehaviour owner, string name, object argument, bool withArgument)
		{
			MethodInfo m = Find (owner.GetType (), name, withArgument);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom (m.ReturnType)) {
				Debug.LogError ("Coroutine '" + name + "' couldn't be started!");
				return;
			}
			Routine r = new Routine { owner = owner, name = name, steps = (IEnumerator)Run (m, owner, withArgument ? new[] { argument } : null) };
			routines.Add (r);
			Step (r);
		}

		// Runs a coroutine up to its next yield: WaitForSeconds counts scaled time, anything else a frame.
		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			// A nested coroutine or WaitForEndOfFrame also waits just one frame here, unlike
			// Unity.
			r.resumeAt = clock + (wait != null ? wait.seconds : 0);
			r.yieldedIn = frame;
		}

		internal static void StopRoutines (GameObject g)
		{
			routines.RemoveAll (r => r.owner.gameObject == g);
			foreach (Transform child in g.transform.childList)
				StopRoutines (child.gameObject);
		}

		static void Remove (GameObject g)
		{
			// No OnDisable or OnDestroy is sent here, unlike Unity.
			StopRoutines (g);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			scene.Remove (g);
			foreach (Transform child in g.transform.childList)
				Remove (child.gameObject);
		}

		// The frame's Destroy calls, then a level load: the open scene goes and time starts again.
		static void EndFrame ()
		{
			foreach (Object o in destroying.ToList ()) {
				if (o is GameObject)
					Remove ((GameObject)o);
				else if (o is Component) {
					((Component)o).gameObject.components.Remove ((Component)o);
					o.destroyed = true;
					routines.RemoveAll (r => r.owner == o);
				}
			}
			destroying.Clear ();
			if (nextLevel.HasValue) {
				// The new level starts empty, unlike Unity, which builds the level's saved
				// objects.
				foreach (GameObject g in scene.ToList ())
					Remove (g);
				routines.Clear ();
				touching.Clear ();
				Application.loadedLevel = nextLevel.Value;
				Time.timeSinceLevelLoad = 0;
				nextLevel = null;
			}
		}
	}
}
