using UnityEngine;

public class cuberotatecamera : MonoBehaviour {
public static bool tyreR = false;

	// Use this for initialization
	void Start () {
	tyreR = false;
	}
	
	// Update is called once per frame
	void Update () {
	    // Turns 0.8 degrees per frame, so the spin speed follows the frame rate.
	    this.transform.Rotate(0f,0.8f,0f);
	}
}
