using UnityEngine;

/// <summary>
/// The robot's punch and kick, on each robot beside DestroyThing. A tap on punchbtn or kickbtn plays
/// the attack and beats the enemy within reach straight ahead.
/// </summary>
public class heroattack : MonoBehaviour {
	public Camera cam;
	public GameObject punchbtn;
	public GameObject kickbtn;
	public float reach = 3f;
	RaycastHit hit;

	/// <summary>
	/// Static and read by the enemy scripts, DestroyThing and herohealth, so Start resets them for
	/// each level. enemykilledN stops the enemy that carries attackingN (attacking for 1).
	/// </summary>
	public static int EnemyCount;
	public static bool enemykilled1, enemykilled2, enemykilled3, enemykilled4, enemykilled5;
	public static bool enemykilled6, enemykilled7, enemykilled8, enemykilled9, enemykilled10;

	void Start () {
		EnemyCount = 0;
		enemykilled1 = enemykilled2 = enemykilled3 = enemykilled4 = enemykilled5 = false;
		enemykilled6 = enemykilled7 = enemykilled8 = enemykilled9 = enemykilled10 = false;
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if (Mybutton.HitChecker (punchbtn, cam)) {
				Attack ("attack1");
			}
			if (Mybutton.HitChecker (kickbtn, cam)) {
				Attack ("attack2");
			}
		}
	}

	void Attack (string clip)
	{
		GetComponent<Animation> ().CrossFade (clip);
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, reach) && hit.collider.tag == "Enemy") {
			GameObject enemy = hit.collider.gameObject;
			// An enemy already beaten keeps its flag and does not count again.
			if (!Beaten (enemy)) {
				EnemyCount++;
				enemy.GetComponent<CharterScript> ().enabled = false;
				enemy.GetComponent<Animation> ().CrossFade ("death");
			}
		}
	}

	/// <summary>
	/// Sets the flag of the enemy script it carries and says whether it was set already.
	/// </summary>
	bool Beaten (GameObject enemy)
	{
		bool was = false;
		if (enemy.GetComponent<attacking> ()) { was = enemykilled1; enemykilled1 = true; }
		else if (enemy.GetComponent<attacking2> ()) { was = enemykilled2; enemykilled2 = true; }
		else if (enemy.GetComponent<attacking3> ()) { was = enemykilled3; enemykilled3 = true; }
		else if (enemy.GetComponent<attacking4> ()) { was = enemykilled4; enemykilled4 = true; }
		else if (enemy.GetComponent<attacking5> ()) { was = enemykilled5; enemykilled5 = true; }
		else if (enemy.GetComponent<attacking6> ()) { was = enemykilled6; enemykilled6 = true; }
		else if (enemy.GetComponent<attacking7> ()) { was = enemykilled7; enemykilled7 = true; }
		else if (enemy.GetComponent<attacking8> ()) { was = enemykilled8; enemykilled8 = true; }
		else if (enemy.GetComponent<attacking9> ()) { was = enemykilled9; enemykilled9 = true; }
		else if (enemy.GetComponent<attacking10> ()) { was = enemykilled10; enemykilled10 = true; }
		return was;
	}
}
