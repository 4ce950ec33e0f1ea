// Stand-in for the Unity engine: objects, components, behaviours and the transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		// Copies a GameObject with its components, placed at the given pose.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// A component given here throws an invalid cast in this stub, where Unity copies the
			// component's object and returns the copied component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only the object's own components are copied, not its children, unlike Unity, which
			// copies the whole hierarchy.
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.Attach (c.CopyFor (copy));
			return copy;
		}

		public static void Destroy (Object obj)
		{
			Engine.destroying.Add (obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			Attach (transform);
			Engine.scene.Add (this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public void SetActive (bool value)
		{
			if (!value)
				Engine.StopRoutines (this);
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage (string methodName)
		{
			if (!Engine.Send (this, methodName, null))
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Engine.Send (t.gameObject, methodName, null);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag (string tag)
		{
			// Any tag is accepted here and an unknown one gives null, unlike Unity, which throws
			// for a tag that is not defined.
			foreach (GameObject g in Engine.scene)
				if (g.tag == tag && g.activeInHierarchy)
					return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component CopyFor (GameObject owner)
		{
			// Shallow: reference fields keep pointing at the source's objects, where Unity points
			// references within the copied object at the copy.
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		internal override Component CopyFor (GameObject owner)
		{
			Behaviour b = (Behaviour)base.CopyFor (owner);
			b.awoken = b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (string methodName)
		{
			Engine.StartRoutine (this, methodName, null, false);
		}

		public void StartCoroutine (string methodName, object value)
		{
			Engine.StartRoutine (this, methodName, value, true);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.Euler (0, 0, 0);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Setting the parent keeps the world pose, so children follow it from then on.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		internal List<Transform> childList { get { return children; } }

		public Vector3 position {
			// Parent scale is ignored here, unlike Unity, whose world position includes it.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0)
				return;
			float yaw = (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin (d.y / d.magnitude) * 180 / Math.PI);
			rotation = Quaternion.Euler (pitch, yaw, 0);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}
}
