/*
 * Switches the player between the robot and the car. Start maps excavatorselectionscript.bus
 * values 1 to 3 onto the car, robo, joystick, punch and kick references; any other value keeps the
 * inspector assignments. f_carbtn and f_rebootbtn undo each other. Each one shows one body and
 * hides the other, moves the newly shown body to the hidden body's pose, and swaps the toggle
 * buttons, cameras and control UI. They also flip hummerCar's Rigidbody between kinematic and
 * dynamic.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class conversion : MonoBehaviour
{

		public GameObject car;
		public GameObject robo;
		
		public GameObject car1;
		public GameObject robo1;

		public GameObject car2;
		public GameObject robo2;
		
		public GameObject car3;
		public GameObject robo3;        

		public GameObject carbtn;
		public GameObject robobtn;
		public GameObject race;
		public GameObject brake;
		public GameObject left;
		public GameObject right;
		public GameObject kmh;
		public GameObject handbrake;
		public GameObject rpm;
		public GameObject carCamera;
		public GameObject MainCamera;
	
	public GameObject joystick;
	public GameObject punchbtn;
	public GameObject kickbtn;
	public GameObject carControl;
	public GameObject herohealth;
	
	public GameObject hummerCar;
	public GameObject Canvas;
	
	public GameObject joystick1;
	public GameObject punchbtn1;
	public GameObject kickbtn1;
	
	public GameObject joystick2;
	public GameObject punchbtn2;
	public GameObject kickbtn2;

	public GameObject joystick3;
	public GameObject punchbtn3;
	public GameObject kickbtn3;

	
void Start (){
// The coroutine runs only up to its first yield here, so the Canvas appears 0.1 seconds later,
// after the selection below has run.
StartCoroutine("controlOn");

if(excavatorselectionscript.bus == 1){
car = car1;
robo = robo1;
joystick = joystick1;
punchbtn = punchbtn1;
kickbtn = kickbtn1;


}
if(excavatorselectionscript.bus == 2){
car = car2;
robo = robo2;
joystick = joystick2;
punchbtn = punchbtn2;
kickbtn = kickbtn2;

}
if(excavatorselectionscript.bus == 3){
car = car3;
robo = robo3;
joystick = joystick3;
punchbtn = punchbtn3;
kickbtn = kickbtn3;

}

}
	void Update ()
	{
	}
	


	public void f_carbtn ()
	{
		carControl.SetActive(true);
	// The health display is shown only in robot form.
	this.herohealth.SetActive(false);
		carbtn.SetActive (false);
		robobtn.SetActive (true);
		robo.SetActive (false);
		car.SetActive (true);
	// hummerCar stays kinematic while the car form is in use, and f_rebootbtn releases it.
	hummerCar.GetComponent<Rigidbody>().isKinematic = true;
	
		// The car is placed one unit above the robot and takes the robot's rotation.
		car.transform.position = new Vector3 (robo.transform.position.x,
	                                      robo.transform.position.y + 1,
	                                      robo.transform.position.z);
		car.transform.rotation = robo.transform.rotation;



	// Only the Camera component is switched off; the main camera object stays active.
	MainCamera.GetComponent<Camera>().enabled = false;
	joystick.SetActive(false);
	punchbtn.SetActive(false);
	kickbtn.SetActive(false);
	carCamera.SetActive(true);
	// The driving buttons are shown and hidden through their Image only, so their objects stay
	// active.
	race.GetComponent<Image>().enabled = true;
	brake.GetComponent<Image>().enabled = true;
	left.GetComponent<Image>().enabled = true;
	right.GetComponent<Image>().enabled = true;
	handbrake.GetComponent<Image>().enabled = true;
	kmh.SetActive(true);
	rpm.SetActive(true);
	}

public void f_rebootbtn ()
	{
	   carControl.SetActive(false);
	this.herohealth.SetActive(true);
	hummerCar.GetComponent<Rigidbody>().isKinematic = false;
	carbtn.SetActive (true);
		robobtn.SetActive (false);
		robo.SetActive (true);
		car.SetActive (false);
	   // The robot takes the car's exact position, without the one-unit offset that f_carbtn adds.
	   robo.transform.position = car.transform.position;
		robo.transform.rotation = car.transform.rotation;

	joystick.SetActive(true);
	punchbtn.SetActive(true);
	kickbtn.SetActive(true);
	MainCamera.GetComponent<Camera>().enabled = true;
	carCamera.SetActive(false);
	race.GetComponent<Image>().enabled = false;
	brake.GetComponent<Image>().enabled = false;
	left.GetComponent<Image>().enabled = false;
	right.GetComponent<Image>().enabled = false;
	handbrake.GetComponent<Image>().enabled = false;
	kmh.SetActive(false);
	rpm.SetActive(false);



	}
	
	IEnumerator controlOn()
	{yield return new WaitForSeconds(0.1f);

	Canvas.SetActive(true);
	}
}
