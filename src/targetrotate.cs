using UnityEngine;
public class targetrotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate()
	{
		// Turns 0.5 degrees per physics step. At Unity's default 0.02 s step that is 25 degrees
		// per second.
		transform.Rotate(0, .5f, 0 );
	}
}
