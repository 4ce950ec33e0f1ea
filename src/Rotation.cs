using UnityEngine;

/// <summary>
/// Steers CarController from the control style picked in TimeController: tilt, the left and right
/// buttons, or the steering wheel. The angle runs from -270 to 270, a steering wheel's full turn, and
/// CarController.divider scales it down to the wheels.
/// </summary>
public class Rotation : MonoBehaviour {
	public Camera cam;
	public GameObject left;
	public GameObject right;
	public GameObject steeringwheel;
	float angle;
	float lastX;
	bool wheelHeld;
	CarController car;

	void Start () {
		car = GetComponent<CarController> ();
		angle = 0;
		wheelHeld = false;
	}

	void Update () {
		if (TimeController.controlltilt) {
			angle = Input.acceleration.x * 270;
		} else if (TimeController.controllbutton) {
			angle = 0;
			if (Input.GetMouseButton (0) && Mybutton.HitChecker (left, cam)) {
				angle = -270;
			}
			if (Input.GetMouseButton (0) && Mybutton.HitChecker (right, cam)) {
				angle = 270;
			}
		} else if (TimeController.controllsteer) {
			// The wheel follows the pointer's sideways drag while held, and springs back to 0 when
			// let go.
			if (Input.GetMouseButtonDown (0) && Mybutton.HitChecker (steeringwheel, cam)) {
				wheelHeld = true;
				lastX = Input.mousePosition.x;
			}
			if (!Input.GetMouseButton (0)) {
				wheelHeld = false;
			}
			if (wheelHeld) {
				angle = Mathf.Clamp (angle + Input.mousePosition.x - lastX, -270, 270);
				lastX = Input.mousePosition.x;
			} else {
				angle = 0;
			}
			steeringwheel.transform.localRotation = Quaternion.Euler (0, 0, -angle);
		} else {
			// No style picked yet: steer is left as it is.
			return;
		}
		car.steer = angle / car.divider;
	}
}
