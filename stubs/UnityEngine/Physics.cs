// Stand-in for the Unity engine: colliders as world-space boxes, raycasts, contacts and rigidbodies.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			// A zero direction gives NaN or infinite components here, unlike Unity, which
			// normalizes it to zero.
			this.direction = direction * (1 / direction.magnitude);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest enabled collider of an active object along the ray, within maxDistance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Ray ray = new Ray (origin, direction);
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (Collider c in Engine.Colliders ()) {
				float t;
				if (c.Hit (ray, out t) && (t < nearest || t == nearest && hitInfo.collider == null)) {
					nearest = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 halfSize { get { return transform.localScale * 0.5f; } }
		internal virtual Vector3 centre { get { return transform.position; } }

		internal bool Overlaps (Collider other)
		{
			Vector3 d = centre - other.centre, s = halfSize + other.halfSize;
			return Math.Abs (d.x) <= s.x && Math.Abs (d.y) <= s.y && Math.Abs (d.z) <= s.z;
		}

		// Slab test of the ray against the box; t is the distance to the entry point. As in Unity, a
		// ray that starts inside the box does not hit it.
		internal bool Hit (Ray ray, out float t)
		{
			Vector3 lo = centre - halfSize, hi = centre + halfSize;
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
			t = 0;
			if (o [0] >= l [0] && o [0] <= h [0] && o [1] >= l [1] && o [1] <= h [1] && o [2] >= l [2] && o [2] <= h [2])
				return false;
			for (int i = 0; i < 3; i++) {
				if (d [i] == 0) {
					if (o [i] < l [i] || o [i] > h [i])
						near = float.PositiveInfinity;
					continue;
				}
				float a = (l [i] - o [i]) / d [i], b = (h [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			t = near;
			return near <= far;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		Vector3 Scaled (Vector3 v)
		{
			Vector3 s = transform.localScale;
			return new Vector3 (v.x * s.x, v.y * s.y, v.z * s.z);
		}

		internal override Vector3 halfSize { get { return Scaled (size) * 0.5f; } }
		internal override Vector3 centre { get { return transform.position + Scaled (center); } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;

		internal override Vector3 halfSize { get { return new Vector3 (radius, height / 2, radius); } }
	}

	// Takes no part in raycasts or contacts.
	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public struct WheelHit
	{
	}

	public class Collision
	{
		public Collider collider;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public RigidbodyInterpolation interpolation;

		/// <summary>
		/// Adds force over mass to the velocity at once, like an impulse; Unity's default mode
		/// scales it by the physics step and applies it in the next step.
		/// </summary>
		public void AddForce (float x, float y, float z)
		{
			velocity = velocity + new Vector3 (x, y, z) * (1 / mass);
		}
	}

	// Orthographic, looking along its transform's forward; orthographicSize is half the view's height.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.scene) {
					Camera c = g.GetComponent<Camera> ();
					if (g.tag == "MainCamera" && g.activeInHierarchy && c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		float unitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), transform.TransformDirection (Vector3.forward));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3 (Screen.width / 2f + Vector3.Dot (d, transform.TransformDirection (new Vector3 (1, 0, 0))) / unitsPerPixel,
				Screen.height / 2f + Vector3.Dot (d, transform.TransformDirection (new Vector3 (0, 1, 0))) / unitsPerPixel,
				Vector3.Dot (d, transform.TransformDirection (Vector3.forward)));
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position
				+ transform.TransformDirection (new Vector3 (1, 0, 0)) * ((position.x - Screen.width / 2f) * unitsPerPixel)
				+ transform.TransformDirection (new Vector3 (0, 1, 0)) * ((position.y - Screen.height / 2f) * unitsPerPixel)
				+ transform.TransformDirection (Vector3.forward) * position.z;
		}
	}
}
