/*
 * When this object collides with the assigned Enemy1, it sets a static dead flag, gives that
 * enemy's first three children the new material, turns off its collider, attack, movement and
 * controller components, and cross-fades it into its death animation.
 */
using UnityEngine;

public class carhit : MonoBehaviour {
public GameObject Enemy1;
public Material theNewMaterial;
/// <summary>
/// Static, so other scripts can read it without a reference. Start resets it because static values
/// outlive scene loads.
/// </summary>
public static bool enemy1dead = false;
	// Use this for initialization
	void Start () {
	enemy1dead = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		print(col.collider.name);
		if(col.collider.gameObject == Enemy1)
		{
			enemy1dead = true;
			print(col.collider.name);
		    Enemy1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
			Enemy1.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
			Enemy1.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

			Enemy1.GetComponent<BoxCollider>().enabled = false;
			Enemy1.GetComponent<attacking>().enabled = false;
			Enemy1.GetComponent<CharterScript>().enabled = false;
			Enemy1.GetComponent<CharacterController>().enabled = false;


			Enemy1.transform.GetComponent<Animation>().CrossFade("death");

		

		}


	}
}
