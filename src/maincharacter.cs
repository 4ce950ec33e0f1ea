/*
 * Handles the player character's trigger contacts. Touching the car trigger switches to driving:
 * it shows the car camera, pedal and steering images, gauges and car controls, and hides the
 * walking character. Each delivery parking zone starts a delayed coroutine that freezes time and
 * opens the success dialog on the main camera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class maincharacter : MonoBehaviour 
{
	public GameObject arrowmen;
	public GameObject pizzalady;
	public GameObject menupizaaheading;
	public GameObject canvas;
	public GameObject carcamera;
	public GameObject joystick;
	public GameObject arrowcar;
	public GameObject character;
	public GameObject charactersit;
	public	GameObject gas;
	public	GameObject brake;
	public	GameObject handbrake;
	public	GameObject kkmh;
	public	GameObject rpm;
	public	GameObject right;
	public	GameObject left;
	public GameObject carcontrol; 
	 /// <summary>
	 /// Static state shared with other scripts: 0 on foot, set to 1 once the car trigger has been
	 /// entered.
	 /// </summary>
	 public static int count=0;
	void Start ()
	{
		count=0;
	}
	
	
	void Update () 
	{
	
	
	
	
	}
	
	
	void OnTriggerEnter(Collider col)
	{
	
		if(col.name=="Cubecollidecar")
		{
		 count =1;
			// Disabling the car's trigger collider keeps the car-entry block from running again on
			// a later contact.
			col.GetComponent<BoxCollider>().enabled=false;
            canvas.SetActive(true);
            carcamera.SetActive(true);
            joystick.SetActive(false);
            charactersit.SetActive(true);
            arrowcar.SetActive(true);
			gas.GetComponent<Image>().enabled=true;
			brake.GetComponent<Image>().enabled=true;
			handbrake.GetComponent<Image>().enabled=true;
			right.GetComponent<Image>().enabled=true;
			left.GetComponent<Image>().enabled=true;
			kkmh.SetActive(true);
			rpm.SetActive(true);
			carcontrol.SetActive(true);
			character.SetActive(false);
			pizzalady.SetActive(true);
		}
		if(col.name=="Parkingpizadelivery")
		{
			StartCoroutine("lvlcomplete");
		}
		if(col.name=="Parkingpizadelivery2")
		{
			joystick.SetActive(false);
			arrowmen.SetActive(false);
			GetComponent<Animation>().CrossFade("idle");
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("targetrank3");
			pizzalady.SetActive(true);
			StartCoroutine("lvlcomplete2");	
		}
	}
	
	IEnumerator lvlcomplete()
	{
		menupizaaheading.SetActive(false);
		// WaitForSeconds runs on scaled time, so the wait has to finish before timeScale is set to
		// 0. Set any earlier, the coroutine would never resume.
		yield return new WaitForSeconds (3f);
		Time.timeScale=0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	
	IEnumerator lvlcomplete2()
	{
		yield return new WaitForSeconds (10.2f);
		Time.timeScale=0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
