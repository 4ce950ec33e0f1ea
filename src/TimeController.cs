/*
 * Runs a level's countdown and turns taps on scene objects into actions. Start resets the static
 * flags, reads the level's time limit by scene index, and activates the robot, joystick and punch
 * and kick buttons that match excavatorselectionscript.bus. On each mouse press, Update casts one
 * ray from the pointer and compares the hit to the pause, settings, camera, control-choice and
 * fixCrane objects and to the digger tag. It then counts time down while the game is not paused.
 * When time runs out it shows the time-up dialog, adds DestroyThing.cash to the saved myCash3 and
 * freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeController : MonoBehaviour {

	public GameObject excavator1;
	public GameObject dumper;
	public GameObject fixCrane;
	public GameObject fixAnim;
	public GameObject roof;
	public GameObject mycrane;
	public GameObject carcamera;
	public TextMesh timeTM;
	/// <summary>
	/// Time limits in seconds, indexed by the loaded scene's build index: scene 0 gets 180 and
	/// scene 22 gets 220.
	/// </summary>
	int[] timeToCompleteLevels = new int[] { 180, 0, 0, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 220 };
	public float timeToCompleteLevel;
	/// <summary>
	/// These flags are static, so they keep their values across scene loads; Start resets each one.
	/// </summary>
	public static bool isTimeOver;
	public static bool isGamePaused;
	public static bool controlltilt;
	public static bool controllbutton;
	public static bool controllsteer;
	public GameObject buttonPaused;
	public GameObject camera;
	public GameObject carbutton;
	public GameObject cartilt;
	public GameObject carsteer;
	public GameObject diggerIcon;
	public GameObject pizzaboy;
	public GameObject controls;
	public GameObject settings;
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	static bool digCount;
	public static bool digCount2;
	public static bool levelCompl;

	public static int counter = 1;
	public GameObject gamecontrol;
	bool checkIt;

	void Start ()
	{

		controlltilt = false;
		controllbutton = false;
		controllsteer = false;
		digCount = false;
		digCount2 = false;
		levelCompl = false;
		timeToCompleteLevel = timeToCompleteLevels [Application.loadedLevel];
		checkIt = false;

		counter = 1;
		isTimeOver = false;
		isGamePaused = false;
	// bus is set on the selection screen. Any value other than 1, 2 or 3 activates no robot set.
	if(excavatorselectionscript.bus == 1){
	robo1.SetActive(true);
	joystick1.SetActive(true);
	robo1punch.SetActive(true);
	robo1kick.SetActive(true);
	// SendMessageUpwards calls the named method on components of this object and its parents.
	gameObject.SendMessageUpwards("robo1camera1");
	}
	if(excavatorselectionscript.bus == 2){
	robo2.SetActive(true);
	joystick2.SetActive(true);
	robo2punch.SetActive(true);
	robo2kick.SetActive(true);
	gameObject.SendMessageUpwards("robo2camera1");
	}
	if(excavatorselectionscript.bus == 3){
	robo3.SetActive(true);
	joystick3.SetActive(true);
	robo3punch.SetActive(true);
	robo3kick.SetActive(true);
	gameObject.SendMessageUpwards("robo3camera1");
	}
	}
public TextMesh cash;
public GameObject joystick1;
public GameObject joystick2;
public GameObject joystick3;
public GameObject robo1;
public GameObject robo2;
public GameObject robo3;
public GameObject robo1punch;
public GameObject robo1kick;
public GameObject robo2punch;
public GameObject robo2kick;
public GameObject robo3punch;
public GameObject robo3kick;
	void Update ()
	{
	
	// This is re-enabled every frame, so anything that disables RCCCarCamera is undone on the next
	// Update.
	carcamera.GetComponent<RCCCarCamera>().enabled = true;
		
		// On Android the back key arrives as Escape, and it returns to scene 0.
		if (Input.GetKeyUp (KeyCode.Escape))
			if(Application.platform == RuntimePlatform.Android)
				Application.LoadLevel (0);
		
		ray = cam.ScreenPointToRay (Input.mousePosition);

		// Every check below uses the same hit, so a collider that matches more than one object or
		// tag runs all of the matching branches.
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject == buttonPaused) {
						GetComponent<GameDialogs> ().Dia_Paused (true);
						isGamePaused = true;
			AdNetwork.showChartboost("Default");
						// A timeScale of 0 also makes Time.deltaTime 0, which stops the countdown
						// as well.
						Time.timeScale = 0;
				}

				if (hit.collider.gameObject == settings) {
						StartCoroutine ("buttons");
				}

				if (hit.collider.gameObject == camera) {

						RCCCarChange.camerachange = false;
								
				}

				if (hit.collider.gameObject == carbutton) {
						// Each control choice sets its own flag and hides all three options. The
						// settings tap brings them back.
						controllbutton = true;
						print("carbutton");

						cartilt.SetActive(false);
						carsteer.SetActive(false);
						carbutton.SetActive(false);
				}

				if (hit.collider.gameObject == cartilt) {

						controlltilt = true;
						print("tilt");

						cartilt.SetActive(false);
						carsteer.SetActive(false);
						carbutton.SetActive(false);


				}


				if (hit.collider.gameObject == carsteer) {
						controllsteer = true;
						print("steering");
						
						cartilt.SetActive(false);
						carsteer.SetActive(false);
						carbutton.SetActive(false);
				}


				if (hit.collider.gameObject == fixCrane) {
						fixAnim.GetComponent<Animation> ().Play();
						// Hiding the tapped crane stops a second tap from restarting the animation
						// and the success timer.
						hit.collider.gameObject.SetActive (false);
						StartCoroutine ("fixcran");
				}


				if (hit.collider.tag == "digger") {

			
						diggerIcon.SetActive (false);
						pizzaboy.SetActive (true);
						controls.SetActive (true);
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");

				}

				if (hit.collider.tag == "SaltSpaghetti") {

						Debug.Log ("SaltSpaghetti");
				}
		}
		// The countdown stops once the value goes negative, so it stays just below zero.
		if (timeToCompleteLevel >= 0 && !isGamePaused)
			timeToCompleteLevel -= Time.deltaTime;
		
		// isTimeOver makes this block run once: dialog, cash payout and freeze.
		if (timeToCompleteLevel < 0 && !isTimeOver) {
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_TimesUp ();
			// myCash3 is the saved total that the selection screen compares against its unlock
			// prices.
			PlayerPrefs.SetInt("myCash3",PlayerPrefs.GetInt("myCash3")+DestroyThing.cash);
				isTimeOver = true;
				Time.timeScale = 0;
		}

		// The cast truncates toward zero. After 10.4 seconds on scene 0 the text reads 169 / 180,
		// and a final -0.01 shows as 0 / 180.
		timeTM.text = ((int)timeToCompleteLevel).ToString ()+" / "+timeToCompleteLevels[Application.loadedLevel].ToString();

	}
	IEnumerator buttons()
	{
		// WaitForSeconds counts scaled time, so while timeScale is 0 the buttons do not reappear.
		yield return new WaitForSeconds(0.1f);
		cartilt.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		carsteer.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		carbutton.SetActive(true);
		
	}
	
	/// <summary>
	/// Started by the tap on fixCrane: once fixAnim's clip has played, Delay completes the level.
	/// </summary>
	IEnumerator fixcran()
	{
		StartCoroutine("Delay", fixAnim.GetComponent<Animation>().clip.length);
		yield break;
	}

	IEnumerator Delay(float t)
	{
	
		// t is the fixAnim clip length, so the dialog appears when the repair animation ends.
		yield return new WaitForSeconds(t);
GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
	}

}
