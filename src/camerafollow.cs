using UnityEngine;

/// <summary>
/// On the main camera: follows a target at a fixed offset. The other scripts change the target by
/// sending the messages below up to the camera.
/// </summary>
public class camerafollow : MonoBehaviour {
	public Transform target;
	public Vector3 offset = new Vector3 (0, 3, -6);
	public Transform robo1, robo2, robo3;
	public Transform digger;
	public Transform closeup;
	public Transform player;
	public Transform cashcounter;
	public Transform car;
	public Transform rank;

	void LateUpdate () {
		if (target != null) {
			transform.position = target.position + offset;
		}
	}

	void robo1camera1 () { target = robo1; }
	void robo2camera1 () { target = robo2; }
	void robo3camera1 () { target = robo3; }
	void SetTar () { target = digger; }
	void SetTar3 () { target = closeup; }
	void SetTar11 () { target = player; }
	void ccounter () { target = cashcounter; }
	void ChangeTarget00 () { target = car; }
	void targetrank3 () { target = rank; }
}
