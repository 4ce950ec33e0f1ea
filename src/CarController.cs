/*
 * Drives a wheel-collider vehicle from on-screen gas, brake, gear, camera and joystick objects
 * that are picked by ray casts from hcamera. Start places the pads relative to the right screen
 * edge, reads steering and drive settings from PlayerPrefs and creates the idle and rev audio
 * sources that Update relies on. Each active frame, Update turns mouse or touch hits into the
 * static apply_gas and apply_brakes flags. It then turns those flags into motor torque, brake
 * torque and pad tilt on the wheel colliders. Pause and SetGameOverWithCrash stop this input work,
 * while RotateTyres keeps spinning the tyre visuals every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour
{
	/// <summary>
	/// Read through GetCollider: elements 0 and 1 take steering and get drive only in four-wheel
	/// drive, 2 and 3 always get drive, and 4 and 5 are read only when isGameHasMoreTires is set.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Only elements 0 and 1 are used; they are turned about Y to show the steering.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Every element is spun in RotateTyres by collider 0's rpm; elements 4 and 5 get an extra spin
	/// from colliders 4 and 5 when isGameHasMoreTires is set.
	/// </summary>
	public Transform[] tyre;
	GameObject car;	//car gameobject
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Swapped in only in frames where brakes are applied; Update restores Center_of_Mass at the
	/// top of each active frame.
	/// </summary>
	public Vector3 Center_of_Mass_Break;
	/// <summary>
	/// Scales the ±0.6 throttle, so motor torque is 0.6 × enginePower; e.g. 500 gives 300 forward
	/// or -300 in reverse.
	/// </summary>
	public float enginePower;
	public float power;
	public float brake;
	public float steer;
	private float yamount;
	public bool isForwardGear;
	public bool isjoystickup;
	private int keypressed;
	public GameObject GasPad, BreakPad, GearPad, joystick, timeTextMesh, excavatorinsand, sandindumper;
	public Sprite gearForward, gearReverse, joyForward, joyReverse;
	public GameObject excavatorbody;
	public Camera hcamera;
	bool front, back;
	string gearstring = "Forward";
	public float maxSteer = 30;
	public float divider = 30.0f;
	/// <summary>
	/// Static, so the flags are shared by every CarController instance; Start clears both, and they
	/// persist between frames until an input path clears them.
	/// </summary>
	public static bool apply_brakes = false;
	public static bool apply_gas = false;
	bool isPaused = false;
	private bool isCollisionEnable = true;
	private bool EngineStart = true;
	bool animat;
	CarController carscript;
	private Vector3 v3StartRot;
	private Vector2 v2Axis;
	private float fStartAngle;
	bool flag;
	private Vector2 lastMousePosition;
	public float totalRotation = 0f;
	private bool reachedMaxRotation = false;
	private bool isMouseUp = false;
	RuntimePlatform platform;
	RaycastHit hitt;
	public int i;
	RaycastHit hit,hit2;
	Ray ray;
	bool isGameOver = false;
	private WheelHit whit;
	public bool isFourWheelDrive;
	public bool isGameStart = false;
	public AudioClip sound_carIdle;
	public AudioClip sound_raceUp;
	public AudioClip sound_raceDown;

	public AudioSource carIdle_audio;
	public AudioSource raceUp_audio;

	public GameObject cameraS;
	public GameObject inerCam;
	public Sprite s1, s2;
	public Transform tyr1, tyr2;
	/// <summary>
	/// Static flag that Update recomputes each active frame; it is true while the gas pad is held
	/// and drives the idle pitch.
	/// </summary>
	public static bool touchDown;
	public float forceStrength;

	// Use this for initialization
		bool sir=false, innerCameraOn = false;
	void Start ()
	{
		sir = false;
		innerCameraOn = false;
		levels = Application.loadedLevel;
		isGameStart = true;
		yamount = 0;
		// Interpolation smooths the rendered motion of the rigidbody between physics steps.
		GetComponent<Rigidbody> ().interpolation = RigidbodyInterpolation.Interpolate;
		// Start time for the 0.5 s check at the end of Update that sets isCollisionEnable back to
		// true.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided = false;
		GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		isjoystickup = true;
		apply_gas = false;
		apply_brakes = false;

		
		platform = Application.platform;
		carscript = GetComponent<CarController> ();
		flag = false;
		// Each pad keeps its screen depth and height, but its x is moved to a Utils.getX-scaled
		// distance from the right edge: 70 for gas, 180 for brake and 100 for gear.
		Vector3 screenPoint = hcamera.WorldToScreenPoint (GasPad.transform.position);
		    screenPoint.x = Screen.width - Utils.getX (70);
		Vector3 worldPoint = hcamera.ScreenToWorldPoint (screenPoint);
				GasPad.transform.position = worldPoint;
		
		screenPoint = hcamera.WorldToScreenPoint (BreakPad.transform.position);
		    screenPoint.x = Screen.width - Utils.getX (180);
		worldPoint = hcamera.ScreenToWorldPoint (screenPoint);
			BreakPad.transform.position = worldPoint;
		screenPoint = hcamera.WorldToScreenPoint (GearPad.transform.position);
		    screenPoint.x = Screen.width - Utils.getX (100);
		worldPoint = hcamera.ScreenToWorldPoint (screenPoint);
				GearPad.transform.position = worldPoint;
		

		// Larger saved steer values give a smaller divider; the default 15 gives 270 / 15 = 18,
		// and 30 gives 9. A saved 0 gives float infinity, not an exception.
		divider = 270.0f / PlayerPrefs.GetInt ("steer", 15);
		// Four-wheel drive is on only when the saved value is exactly 1; a missing key reads 0.
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive")==1;
		  handleTexture = (Texture2D)Resources.Load ("handle", typeof(Texture2D));

		// Idle loop starts after 2 s; Update later bends its pitch up and down to mimic revs.
		carIdle_audio = gameObject.AddComponent<AudioSource> ();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 1.0f;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed(2.0f);
		
		
		// Created with pitch 0 and not started in this method.
		raceUp_audio = gameObject.AddComponent<AudioSource> ();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.playOnAwake = false;
		raceUp_audio.pitch = 0f;
	    
	}
	public bool soundPlay = true;
	public bool soundStopFlag=true;
	/// <summary>
	/// Only flips the two flags; SoundStop flips them back and also stops the idle loop.
	/// </summary>
	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag = true;
	}
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
		
	}

	public void isGameStarted(bool temp)
	{
		isGameStart = temp;
	}

	public void Default()
	{
		// Resets only the sprite; isForwardGear keeps its current value.
		GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
	}
	
	
void Update ()
	{
			// Runs before the gate below, so the tyres still spin while the game is paused, over
			// or not yet started.
			RotateTyres();
		if(!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused)
		{
			// Mouse ray first, replaced by the first touch when there is one; both branches below
			// cast their own rays as well.
			ray = hcamera.ScreenPointToRay (Input.mousePosition);
			
			if (Input.touchCount > 0) {
				ray = hcamera.ScreenPointToRay (Input.GetTouch (0).position);
			}
			
			// Reset every active frame, so a shifted brake centre lasts only for frames where the
			// brakes are held.
			GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;
			
			// Pads lie flat unless the flag handling below tilts the pressed one by 30°.
			GasPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
			BreakPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
			
			
			power = 0.0f;
			brake = 0.0f;
			
			
			int i = 0;
			Touch touch;
			
			
			
			int touches = Input.touchCount;
			
			
			// On phones, lifting every finger clears both flags, so gas or brake stops at once.
			if (touches == 0) {
				if (platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android) {
					power = 0f;
					brake = 0f;
					apply_brakes = false;
					apply_gas = false;
				}
			}
			
				
			touchDown = false;
			
			
			
			
				
			//##############################################################################################
			// Pc and Mac version 
			if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) {
						
				// Only the two editor platforms use the mouse; every other platform goes to the
				// touch branch.
				ray = hcamera.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					// Gas acts while the button is held, but brake, camera and gear act only on
					// the press frame. Because the flags are static, the brake stays on after the
					// press.
					if (Input.GetMouseButton (0)) {
								
						//horn button
						if (hit.collider.gameObject == hornButton && !EngineStart) {
							GetComponent<AudioSource> ().PlayOneShot (hornSound);
						}
						
						if (hit.collider.gameObject == GasPad) {
							       
							apply_gas = true;
							apply_brakes = false;

							touchDown = true;
						}
					}
							
					if (Input.GetMouseButtonDown (0)) {
						if (hit.collider.gameObject == BreakPad) {
							Debug.Log (hit.collider.gameObject.name);
							apply_brakes = true;
							apply_gas = false;
						}
						if(hit.collider.gameObject == cameraS)
						{
							if(!innerCameraOn)
							{
							inerCam.SetActive(true);
							innerCameraOn = true;
							}
							else if(innerCameraOn)
							{
								inerCam.SetActive(false);
								innerCameraOn = false;
							}
						}
						if (hit.collider.gameObject == GearPad) {
							Debug.Log (hit.collider.gameObject.name);
							if (isForwardGear) {
								hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearReverse;
							} else {
								hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearForward;
							}
									
							// Flipped after the sprite is picked, so the sprite shows the newly
							// selected gear.
							isForwardGear = !isForwardGear;
						}
								
					} 
					if (Input.GetMouseButtonUp (0)) {

								// Flags clear only if the cursor is still over gas or brake on
								// release; releasing elsewhere leaves them set.
								if (Physics.Raycast(ray, out hit)){

							if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
								power = 0f;
								brake = 0f;
								apply_brakes = false;
								apply_gas = false;
							}
							
						}
					}
				}
				
				
				// Pitch rises 0.01 per frame while at most 1.4 and falls 0.02 per frame while
				// above 1; from 1.0 it stops rising at about 1.41 after 41 frames.
				if (touchDown) 
				{
					if (carIdle_audio.pitch <= 1.4f) {
						carIdle_audio.pitch += 0.01f;
					}
				} else if (!touchDown) {
					if (carIdle_audio.pitch > 1f) {
						carIdle_audio.pitch -= 0.02f;
					} else if (carIdle_audio.pitch < 0f) {
						carIdle_audio.pitch = 0f;
					}
				}
			
					
				
						} else 
						{
				
				// Each touch is tested in order, so different fingers can press different pads; a
				// later touch on brake overrides gas set by an earlier touch in the same frame.
				for (i=0;i<touches && !isGameOver;i++) {
					touch = Input.GetTouch (i);
					ray = hcamera.ScreenPointToRay (touch.position);
					if (Physics.Raycast (ray, out hit)) {
						if (touch.phase == TouchPhase.Began) {
							
							
							//horn button
							if (hit.collider.gameObject == hornButton && StartTheCar) {
								
								GetComponent<AudioSource> ().PlayOneShot (hornSound);
								
							}
							
							if (hit.collider.gameObject == GasPad) {
								apply_gas = true;
								apply_brakes = false;

								touchDown = true;
							}
							
							if (hit.collider.gameObject == BreakPad) {
								apply_brakes = true;
								apply_gas = false;
							}
							if (hit.collider.gameObject == joystick) {
								if (isjoystickup) {
									hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = joyReverse;
								} else {
									hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = joyForward;
								}
								isjoystickup = !isjoystickup;
							}
							if (hit.collider.gameObject == GearPad) {
								if (isForwardGear) {
									hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearReverse;
								} else {
									hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearForward;
								}
								
								isForwardGear = !isForwardGear;
							}
							if(hit.collider.gameObject == cameraS)
							{
								if(!innerCameraOn)
								{
									inerCam.SetActive(true);
									innerCameraOn = true;
								}
								else if(innerCameraOn)
								{
									inerCam.SetActive(false);
									innerCameraOn = false;
								}

							}
							
						} else if (touch.phase == TouchPhase.Ended) {
							if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
								power = 0f;
								brake = 0f;
								apply_brakes = false;
								apply_gas = false;
							}
							
						}
					}
					
					
					
					
					
					
				}
						// Second pass rebuilds touchDown from any current touch over the gas pad,
						// whatever its phase, so a finger held on gas keeps it on.
						touchDown = false;

						i=0;
						for(;i<touches && !isGameOver;i++)
						{
							touch = Input.GetTouch(i);
							ray = hcamera.ScreenPointToRay(touch.position);
														if (Physics.Raycast(ray, out hit)) {
								if(hit.collider.gameObject == GasPad)
								{
									touchDown = true;
									break;
								}
							}

						}
						// Gas is forced on together with the pitch rise; once pitch passes 1.4,
						// this block does nothing and apply_gas keeps its earlier value.
						if (carIdle_audio.isPlaying && touchDown) 
						{
							if(carIdle_audio.pitch <= 1.4f) {
								carIdle_audio.pitch += 0.01f ;
								apply_gas = true;
								
								apply_brakes = false;

							}
						}
						
						else if (carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1f) {
							carIdle_audio.pitch -= 0.02f;
							power = 0f;
							brake = 0f;
							apply_gas = false;
						}

						
				
			}
			
			
			// Gas wins when both flags are set. Brake torque is half the rigidbody mass, e.g. mass
			// 1500 gives 750.
			if (apply_gas) {

				GasPad.transform.localRotation = Quaternion.Euler (30, 0, 0);
				if (isForwardGear)
					power = 0.6f;
				else
					power = -0.6f;

			} else if (apply_brakes) {
				BreakPad.transform.localRotation = Quaternion.Euler(30,0,0);
				GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass_Break;
				brake = GetComponent<Rigidbody> ().mass * 0.5f;

				
			}
			// Reverse comes from the negative sign, e.g. enginePower 1000 in reverse gives -600.
			power = power * enginePower;
			
			
			GetCollider (0).steerAngle = steer;
			GetCollider (1).steerAngle = steer;
			
			
			// While braking, the drive torque of all four wheels is zeroed so they do not push against
			// the brakes.
			if (brake > 0) {
				GetCollider (0).brakeTorque = brake;
				GetCollider (1).brakeTorque = brake;
				GetCollider (2).brakeTorque = brake;
				GetCollider (3).brakeTorque = brake;
				GetCollider (0).motorTorque = 0;
				GetCollider (1).motorTorque = 0;
				GetCollider (2).motorTorque = 0;
				GetCollider (3).motorTorque = 0;
			} else {
				GetCollider (0).brakeTorque = 0;
				GetCollider (1).brakeTorque = 0;
				GetCollider (2).brakeTorque = 0;
				GetCollider (3).brakeTorque = 0;
				
				// Rear colliders 2 and 3 always drive; 0 and 1 join only in four-wheel drive.
				GetCollider (2).motorTorque = power;
				GetCollider (3).motorTorque = power;
				if (isFourWheelDrive) {
					GetCollider (0).motorTorque = power;
					GetCollider (1).motorTorque = power;
				}
			}
			
			
			
			// A steering setting of 0 mirrors the collider angle; any other value shows device
			// tilt as acceleration.x × 20 degrees, e.g. 0.5 gives 10°.
			if (PlayerPrefs.GetInt("steering") == 0) {
				
				frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
				frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);
			} else {
				frdisks [0].localRotation = Quaternion.Euler (0, Input.acceleration.x * 20, 0);
				frdisks [1].localRotation = Quaternion.Euler (0, Input.acceleration.x * 20, 0);
			}

				if(isGameHasMoreTires)
				{
					// rpm × 6 turns revolutions per minute into degrees per second (360 / 60),
					// scaled by the frame time.
					tyre [4].Rotate (GetCollider (4).rpm * 6 * Time.deltaTime, 0, 0);
					tyre [5].Rotate (GetCollider (5).rpm * 6 * Time.deltaTime, 0, 0);
					
				}

			if ((Time.timeSinceLevelLoad - timeToCollide > 0.5f)) {
				if (!isCollisionEnable) {
					isCollisionEnable = true;
				}
			}
		}
	}
	
	string previousCollider = string.Empty;
	public void stopAllSounds()
	{
		carIdle_audio.Stop ();
	}

	void RotateTyres ()
	{ 
		foreach (Transform trans in tyre) {
			// Every tyre uses collider 0's rpm, so all visuals turn at that wheel's rate.
			trans.Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0); 
		}
	}


	
	WheelCollider GetCollider (int n)
	{
		// Looked up again on each call; n must be inside wheels and that transform must carry a
		// WheelCollider.
		return wheels [n].GetComponent <WheelCollider> ();
	}
	
	public void ApplyBreaks ()
	{
		Debug.Log (transform.name + " breaks");
	}

	/// <summary>
	/// Stops the car with a brake torque of 0.9 × mass and no drive torque on all four wheels.
	/// </summary>
	public void Pause(bool val)
	{
		// isPaused makes Update skip its torque code, so this brake lock stays until Update runs
		// after Pause(false). The lock is applied even when val is false.
		isGameFinished = val;
		isPaused = val;
		power = 0.0f;
		brake = 0.0f;
		apply_brakes = false;
		apply_gas = false;
						GetCollider (0).brakeTorque = GetComponent<Rigidbody> ().mass * 0.9f;
						GetCollider (1).brakeTorque = GetComponent<Rigidbody> ().mass * 0.9f;
						GetCollider (2).brakeTorque = GetComponent<Rigidbody> ().mass * 0.9f;
						GetCollider (3).brakeTorque = GetComponent<Rigidbody> ().mass * 0.9f;
						GetCollider (0).motorTorque = 0;
						GetCollider (1).motorTorque = 0;
						GetCollider (2).motorTorque = 0;
						GetCollider (3).motorTorque = 0;
	}
	
	void SetGameOverWithCrash (bool val)
	{
		
		// A true value stops Update's input handling and ends the touch loops early.
		isGameOver = val;
		
	}
	bool isGameFinished = false;
	public bool isGameHasMoreTires = false;
	public AudioClip crashsound;
	private float timeToCollide;
	int levels = 0;

	void OnCollisionEnter (Collision collision)
	{
	}

	void OnCollisionStay (Collision collision)
	{
	}

	bool isTouchDown ()
	{
		// Only the first touch is checked; the same holds for the two helpers below.
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				return true;
			}
		}
		return false;
	}

	bool isTouchMoved ()
	{
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				return true;
			}
		}
		return false;
	}

	bool isTouchEnded ()
	{
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				return true;
			}
		}
		return false;
	}

	Texture2D handleTexture;
	private RaycastHit hitinside;
	private bool StartTheCar = false;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton; // The horn button obj
	public AudioClip hornSound;
	public float Brake;
	bool iscollided=false;
	bool status=false;
}
