/*
 * Runs the excavator's dig cycle from a joystick tap. A tap plays Take 001, counts a pick, and
 * sets status. Update then swings excavatorbody by a growing yamount until it passes 0.69, shows
 * sand in the dumper, and swings back while yamount shrinks. SwitchVehicle runs when the animation
 * ends and re-arms the joystick. It then either hands control to the dumper through
 * VehicleController.ChangeCar, once the level's pick count is reached, or shows the fill-again
 * prompt.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {
public GameObject dumperArrow;
private bool status;

	bool isjoystickup;
	float yamount;
	RaycastHit hit;
	RaycastHit hit2;
	public  Camera hcamera ;
	Ray ray;
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject joystick;
	public GameObject sandpar;
	public Sprite joyForward;
	public Sprite joyReverse;
	/// <summary>
	/// Picks needed per scene build index; scenes 3 to 17 each need one.
	/// </summary>
	int[] picksPerLevel = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,1,1,1 };
	public int howManyTimesPick;
	private int Counter;
	public GameObject fillAgainTextMesh;
	Vector3 fillAgainTextMeshPos;
	private bool dumped;
	private bool isJoyStickPressed;
	// Use this for initialization
	void Start () {
		if (sandpar) {
			sandpar.SetActive(false);
		}


		howManyTimesPick = picksPerLevel[Application.loadedLevel];
		fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
		yamount = 0;
		isjoystickup = true;
		dumped = false;

	}
	
	// Update is called once per frame
	void Update () {


		if(status && yamount <= 0.7f)
		{
		excavatorinsand.SetActive(true);
		// At 0.005 per frame, yamount passes 0.69 after about 139 frames. Rotate adds yamount
		// degrees about y each frame, so the swing speeds up as it rises.
		yamount += 0.005f;
		if(yamount > 0.69)
		{
		          // dumping gets adding
				if(Counter > 1 && !dumped) {
					sandindumper.transform.localScale = 
						new Vector3(sandindumper.transform.localScale.x,
					           sandindumper.transform.localScale.y + 0.5f,
					           sandindumper.transform.localScale.z);
					dumped = true;
				}
				Debug.Log (yamount);
				status = false;
				excavatorinsand.SetActive(false);
				sandindumper.SetActive(true);
				

		}
		excavatorbody.transform.Rotate (0, yamount,0);
		

		}
		
		if(!status && yamount >= 0)
		{
		// Unwinding subtracts the same steps, turning back by a smaller amount each frame until
		// yamount drops below 0.
		yamount -= 0.005f;
		
		excavatorbody.transform.Rotate (0,-yamount,0);
		}

		ray = hcamera.ScreenPointToRay (Input.mousePosition);
		// isJoyStickPressed stays true until SwitchVehicle runs, so taps during the animation are
		// ignored.
		if ((Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))&& hit.collider.gameObject == joystick && isJoyStickPressed == false) 
		  {
			// The prompt is moved back to its saved start position before it is hidden.
			fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
			fillAgainTextMesh.SetActive(false);
									Debug.Log("new "+hit.collider.gameObject.name);
										status = !status;
										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
				isjoystickup = !isjoystickup;
				isJoyStickPressed = true;

		GetComponent<Animation>().Play("Take 001");
		Counter++;
				StartCoroutine("SwitchVehicle",GetComponent<Animation>()["Take 001"].length);
 
		  }
				


	}
	IEnumerator SwitchVehicle(float t) {
		yield return new WaitForSeconds(t);
		isJoyStickPressed = false;
		joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
		// When one pick is required, the first cycle brings Counter to 1 and switches to the
		// dumper.
		if(Counter == howManyTimesPick) {
			dumperArrow.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindWithTag ("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log ("Car Change");
			dumped = true;
		} else {
			fillAgainTextMesh.SetActive(true);
			dumped = false;
		}
	}
}
