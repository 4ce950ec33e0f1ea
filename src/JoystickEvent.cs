using UnityEngine;

public class JoystickEvent : MonoBehaviour {
	/// <summary>
	/// Cleared by DestroyThing while the robot strikes the hummer, set again 1 s later.
	/// </summary>
	public static bool animationstart;
}
