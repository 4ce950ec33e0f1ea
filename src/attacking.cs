/*
 * Drives an enemy that chases and attacks the selected hero. Start resets the shared static flags
 * and picks the hero from excavatorselectionscript.bus. Each frame, Update then does one of three
 * things, based on distance and on whether another enemy is directly ahead: chase, start an attack
 * loop, or hand control back to CharterScript. The attack loop runs as named coroutines:
 * AttackOnHero starts herohit, which can start lvlfailed, and Update stops the first two by name
 * when the hero leaves range. Once heroattack.enemykilled1 is true, the component disables itself.
 */
using UnityEngine;
using System.Collections;

public class attacking : MonoBehaviour {
	public GameObject hero;
	public GameObject mainCamera;
	float speed=2f;
	Animation anim;
	/// <summary>
	/// Static, so this and the other static fields are shared by every attacking instance and reset
	/// by each instance's Start.
	/// </summary>
	static bool b_enemychecker;
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Vector3 frontoffSets;
	Vector3 leftoffSets;
	Vector3 riteoffSets;
	Vector3 backoffSets;
	Ray ray;
	public GameObject raycube;
	static bool b_attackChecker;
	static int lifeCount=0;
	static float distance = 0;
	static bool b_death = false;
	public AudioClip hitsound;
	public GameObject robo1,robo2,robo3;

	// Use this for initialization
	void Start () {
		b_attackChecker = false;
		lifeCount = 0;
		b_enemychecker = false;
		b_death = false;

		// If bus is not 1, 2 or 3, hero keeps its Inspector value.
		if (excavatorselectionscript.bus == 1) {
			hero=robo1;
		}
		if (excavatorselectionscript.bus == 2) {
			hero=robo2;
		}
		if (excavatorselectionscript.bus == 3) {
			hero=robo3;
		}
	}
	
	// Update is called once per frame
	void Update ()
		{

		if (heroattack.enemykilled1 == false) {
						Vector3 tempDirection = raycube.transform.TransformDirection (Vector3.forward);
						Debug.DrawRay (raycube.transform.position + frontoffSets, tempDirection, Color.red); 

						// Cleared first, so it holds only in a frame where the one-unit ray from raycube
						// hits another enemy.
						b_enemychecker = false;
						if (Physics.Raycast (raycube.transform.position + frontoffSets, tempDirection, out hit, 1f)) {

								if (hit.collider.tag == "Enemy") {
									print ("ok");
										b_enemychecker = true;
								}
								else {
										b_enemychecker = false;
								}
						}
			
						distance = Vector3.Distance (transform.position, hero.transform.position);
		
						// Chasing needs the hero within 8 units and no enemy ahead; CharterScript
						// is switched off while chasing and back on otherwise.
						if (distance <= 8 && b_enemychecker == false) {
								// At speed 2 and a 0.02 s frame, step is 0.04 units.
								float step = speed * Time.deltaTime;
								GetComponent<CharterScript> ().enabled = false;
								transform.LookAt (hero.transform.position);	
								if (distance < 2.8f) {
										// The flag makes AttackOnHero start once on coming within
										// 2.8 units, not every frame.
										if (b_attackChecker == false) {
												b_attackChecker = true;
												transform.GetComponent<Animation> ().CrossFade ("idle2");
												StartCoroutine ("AttackOnHero");
										}
								}	else {
												b_attackChecker = false;
												transform.GetComponent<Animation> ().CrossFade ("walk");
												transform.position = Vector3.MoveTowards (transform.position, hero.transform.position, step);
												StopCoroutine ("AttackOnHero");
												StopCoroutine ("herohit");
										}
						}
		
			else {
				GetComponent<CharterScript> ().enabled = true;
				transform.GetComponent<Animation> ().CrossFade ("walk");
					StopCoroutine ("AttackOnHero");
				StopCoroutine ("herohit");
				}
				

		} else {
			StopCoroutine ("AttackOnHero");
			StopCoroutine ("herohit");
			gameObject.GetComponent<attacking>().enabled=false;
		}

	}
	IEnumerator AttackOnHero() {
		// Nine swings, one every 4 seconds, each followed by herohit 0.2 s later.
		for (int i = 0; i < 9; i++) {
				print ("i" + i);
				yield return new WaitForSeconds (4f); 
				transform.GetComponent<Animation> ().CrossFade ("attack1");
				StartCoroutine ("herohit");
		}
	}
	IEnumerator herohit() {
		yield return new WaitForSeconds (0.2f);
		anim = hero.GetComponent<Animation> ();
		herohealth.lifecount++;
		if (lifeCount <= 4) {
			hero.transform.GetComponent<Animation>().CrossFade("hit");
			anim["hit"].speed=0.2f;
			GetComponent<AudioSource>().clip=hitsound;
			GetComponent<AudioSource>().PlayOneShot (hitsound);
			yield return new WaitForSeconds(0.5f);
			hero.transform.GetComponent<Animation>().CrossFade("idle2");
		}
		
		if (lifeCount == 5) {	
				
				hero.transform.GetComponent<Animation> ().CrossFade ("death");
				StartCoroutine("lvlfailed");
		}

	}
	IEnumerator lvlfailed(){
		yield return new WaitForSeconds(1);
		mainCamera.GetComponent<GameDialogs>().Dia_Failed();
		// Pauses the game; any scaled WaitForSeconds still pending will not finish.
		Time.timeScale = 0;
		
	}
}
