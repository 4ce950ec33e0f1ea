using UnityEngine;

/// <summary>
/// The enemy's own walk: forward at speed, turning round every turnTime seconds, so it patrols back
/// and forth. The attacking scripts turn it off while they chase the hero.
/// </summary>
public class CharterScript : MonoBehaviour {
	public float speed = 1f;
	public float turnTime = 3f;
	float walked;

	void Start () {
		walked = 0;
	}

	void Update () {
		transform.position = transform.position + transform.TransformDirection (Vector3.forward) * (speed * Time.deltaTime);
		walked += Time.deltaTime;
		if (walked >= turnTime) {
			walked = 0;
			transform.Rotate (0, 180, 0);
		}
	}
}
