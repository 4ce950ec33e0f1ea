/*
 * Makes one enemy chase and strike the hero until heroattack.enemykilled9 is set, then the script
 * disables itself. Each frame a one-unit ray from raycube checks for another enemy ahead. If there
 * is none and the hero is within 4 units, CharterScript is switched off, and the enemy turns and
 * walks to the hero. Once closer than 0.9 it starts AttackOnHero, which runs herohit every 4
 * seconds. herohit adds one to herohealth.lifecount, which herohealth turns into lost lives.
 * Leaving range stops both coroutines by name.
 */
using UnityEngine;
using System.Collections;

public class attacking9 : MonoBehaviour

{
	public GameObject hero;
	public GameObject mainCamera;
	private float speed = 2f;
	Animation anim;
	/// <summary>
	/// Static, so this value is shared by every attacking9 in the scene, as are distance and
	/// b_attackChecker.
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
	static float distance = 0;

	static bool b_attackChecker;



	void Start()
	{
		b_attackChecker = false;
		lifeCount = 0;
		b_enemychecker = false;
		b_death = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!heroattack.enemykilled9) {

			Vector3 forward = raycube.transform.TransformDirection (Vector3.forward);
			Debug.DrawRay (raycube.transform.position + frontoffSets, forward, Color.red);

			// Cleared first, so it holds only in a frame where the one-unit ray from raycube
			// hits another enemy.
			b_enemychecker = false;
			if (Physics.Raycast (raycube.transform.position + frontoffSets, forward, out hit, 1f)) {

				if (hit.collider.tag == "Enemy") {
					print ("ok");
					b_enemychecker = true; 
				} else {

					b_enemychecker = false;
				}
			}

			distance = Vector3.Distance (transform.position, hero.transform.position);

			// Example: at distance 3 with no enemy ahead, the enemy walks 2 units per second
			// toward the hero. At distance 5, or with an enemy in front, CharterScript is enabled
			// again and both coroutines are stopped.
			if (distance <= 4 && b_enemychecker == false) {
				float step = speed * Time.deltaTime;
				GetComponent<CharterScript> ().enabled = false;
				transform.LookAt (hero.transform.position);
			
				if (distance < 0.9) {
					if (!b_attackChecker) {
						b_attackChecker = true;
						GetComponent<Animation> ().CrossFade ("idle2");
						StartCoroutine ("AttackOnHero");
					}
				
				} else {
					b_attackChecker = false;
					GetComponent<Animation> ().CrossFade ("walk");
					transform.position = Vector3.MoveTowards (transform.position, hero.transform.position, step);

					StopCoroutine ("AttackOnHero");
					StopCoroutine ("herohit");
				}
			}
			else {
				GetComponent<CharterScript> ().enabled = true;		
				GetComponent<Animation> ().CrossFade ("walk");
				StopCoroutine ("AttackOnHero");
				StopCoroutine ("herohit");
			}
		}//enemykilledend	
		else {
			StopCoroutine ("AttackOnHero");
			StopCoroutine ("herohit");
			GetComponent<attacking9> ().enabled = false;	
		
		}

	}//Enemyupdateend
	IEnumerator AttackOnHero ()
	{
			
		int i = 0;
		// Nine rounds, each waiting 4 seconds before striking, so the first strike comes 4 seconds
		// after reaching the hero and the ninth at 36 seconds, if the enemy stays in reach.
		while (i<9) {
			print ("i" + i);
			yield return new WaitForSeconds (4f);
			GetComponent<Animation> ().CrossFade ("attack1");
			StartCoroutine ("herohit");
			i++;

		}
	}

	static int lifeCount;
	static bool b_death;
	public AudioClip hitsound;

	IEnumerator herohit ()
	{
		
		yield return new WaitForSeconds (0.2f);
		anim = hero.GetComponent<Animation> ();

		herohealth.lifecount++;

		if (lifeCount <= 4) {


			hero.transform.GetComponent<Animation> ().CrossFade ("hit");
			anim ["hit"].speed = 0.2f;

			GetComponent<AudioSource> ().clip = hitsound;
			GetComponent<AudioSource> ().PlayOneShot (hitsound);

		
			yield return new WaitForSeconds (0.5f);
			hero.transform.GetComponent<Animation> ().CrossFade ("idle2");
		}
		if (lifeCount == 5) {
			
			hero.transform.GetComponent<Animation> ().CrossFade ("death");
			StartCoroutine ("lvlfailed");

		}



	}


	IEnumerator lvlfailed ()
	{

		yield return new WaitForSeconds (1f);
		mainCamera.GetComponent<GameDialogs>().Dia_Failed ();
	}



}//script end
