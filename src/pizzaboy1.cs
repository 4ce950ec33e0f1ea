/*
 * Runs a timed scene step. After 10.7 seconds it hides the delivery box, shows the pizza and plays
 * the idlebaba animation, then destroys its own object 10.7 seconds later.
 */
using UnityEngine;
using System.Collections;

public class pizzaboy1 : MonoBehaviour {
	public GameObject pizzaboyBox;
	public GameObject pizza;
	public GameObject animationBaba;
	// Use this for initialization
	void Start () {
		StartCoroutine("pizzaboy");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator pizzaboy()
	{
		yield return new WaitForSeconds(10.7f);
		pizzaboyBox.SetActive(false);
		pizza.SetActive(true);
		animationBaba.GetComponent<Animation>().Play("idlebaba");
        yield return new WaitForSeconds(10.7f);
        Destroy(gameObject);
	}

}
