/*
 * Counts the hero's hits in the static lifecount, which the attacking scripts raise, and shows
 * them by repainting one life object per count with theNewMaterial. Start resets the count and
 * picks the hero model from excavatorselectionscript.bus. At a count of 7 the controls are hidden
 * and enemykilled flags 1 to 7 are set. lvlfailed then plays the death animation, shows the failed
 * dialog, adds DestroyThing.cash to the myCash3 preference and stops time.
 */
using UnityEngine;
using System.Collections;

public class herohealth : MonoBehaviour {

	public Material theNewMaterial;
	public GameObject life1,life2,life3,life4,life5,life6,life7;
	public GameObject superman;
	public GameObject joystick,joystick2,joystick3,punchbtn,kickbtn;
	static bool lifeEnd;
	public GameObject MainCamera;
	public GameObject robo1,robo2,robo3;
	public static int lifecount=0;

	void Start () {
		lifecount = 0;
		lifeEnd = false;
		if (excavatorselectionscript.bus == 1) {
			superman = robo1;
		}
		if (excavatorselectionscript.bus == 2) {
			superman = robo2;
		}
		if (excavatorselectionscript.bus == 3) {
			superman = robo3;
		}
	}
	
	// Update is called once per frame
	void Update () {
		print ("LifeCount  " + lifecount);
		
		
		
			// Only the life matching the current count is repainted each frame; earlier lives keep
			// the material they got when the count passed them.
			if (lifecount == 1) {
				
				life1.GetComponent<Renderer> ().material = theNewMaterial;
			}
			if (lifecount == 2) {
				life2.GetComponent<Renderer> ().material = theNewMaterial;
			}
			if (lifecount == 3) {
				life3.GetComponent<Renderer> ().material = theNewMaterial;
			}
			if (lifecount == 4) {
				life4.GetComponent<Renderer> ().material = theNewMaterial;
			}
			if (lifecount == 5) {
				life5.GetComponent<Renderer> ().material = theNewMaterial;
			}
			if (lifecount == 6) {
				life6.GetComponent<Renderer> ().material = theNewMaterial;
			}
			if (lifecount == 7) {
				joystick.SetActive (false);
				joystick2.SetActive (false);
			joystick3.SetActive(false);
				punchbtn.SetActive (false);
				kickbtn.SetActive (false);
			life7.GetComponent<Renderer> ().material = theNewMaterial;
			// lifeEnd stops this block, and lvlfailed, from running again on later frames while
			// the count stays at 7.
			if (!lifeEnd) {
				heroattack.enemykilled1 = true;

				heroattack.enemykilled2 = true;

				heroattack.enemykilled3 = true;

				heroattack.enemykilled4 = true;

				heroattack.enemykilled5 = true;

				heroattack.enemykilled6 = true;

				heroattack.enemykilled7 = true;

				lifeEnd = true;
					StartCoroutine ("lvlfailed");
			}
		
			
		}

		
	}

	IEnumerator lvlfailed ()
	{
		MainCamera.SendMessageUpwards ("SetTar3");
		superman.GetComponent<Animation> ().CrossFade ("death");

		yield return new WaitForSeconds (4f);
		GetComponent<GameDialogs> ().Dia_Failed ();
		PlayerPrefs.SetInt ("myCash3", PlayerPrefs.GetInt ("myCash3") + DestroyThing.cash);

		Time.timeScale = 0;
	}
}
