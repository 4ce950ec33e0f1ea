/*
 * Counts taps on the three pizza sizes and starts the drive to the cash counter. Start zeroes the
 * counts and expns. Only on the first load in a run does it seed myCash with 500 and levelbonus
 * with 100, because the static cashcheck keeps its value across scene loads. Tapping the
 * gotocashcounter object shows the sedan, its camera and the canvas.
 */
using UnityEngine;
using System.Collections;

public class checklistSelect : MonoBehaviour {

	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject check1;
	public GameObject check2;
	public GameObject check3;
	public GameObject car;
	public GameObject gamecontroll;
	public GameObject txtwrongitem;
	public static int countsmallpiza;
	public static int countMediumpiza;
	public static int countlargepiza;
	public GameObject carsedan;
	public GameObject cameracar;
	public GameObject canvas;
	private int counter;


	public TextMesh cbalance;
	public TextMesh expense;

	static bool cashcheck = false;

	// Use this for initialization
	void Start () {
	countsmallpiza = 0;
		countMediumpiza = 0;
		countlargepiza = 0;

		PlayerPrefs.SetInt("expns",0);


		if (!cashcheck) {
				PlayerPrefs.SetInt ("myCash", 500);

				PlayerPrefs.SetInt ("levelbonus", 100);

				// The balance text is written only on that first load.
				cbalance.text = PlayerPrefs.GetInt ("myCash").ToString ();

				cashcheck = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		 ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
		if (hit.collider.tag == "pizza1") {
				countsmallpiza++;
				print ("Total Number of Small Pizza" + countsmallpiza);

		}

				if (hit.collider.tag == "pizza2") {
					
					countMediumpiza ++;
					print ("Total Number of MediuumPizza"+countMediumpiza);
					
				}
				
				if (hit.collider.tag == "pizza3") {
					
					countlargepiza ++;
					print ("Total Number of Large Pizza"+countlargepiza);
					
				}

				if (hit.collider.tag == "gotocashcounter") {
						carsedan.SetActive(true);
						cameracar.SetActive (true);
						canvas.SetActive(true);
						StartCoroutine ("iskin");
				}
	}
		}


	/// <summary>
	/// Waits 1.5 seconds, then activates car, retargets the main camera through ChangeTarget00,
	/// enables car's physics, driving, rotation and collision components, and shows gamecontroll.
	/// </summary>
	IEnumerator rankok()
		{
	
		yield return new WaitForSeconds(1.5f);

		car.SetActive (true);

		  GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget00");
		car.GetComponent<Rigidbody> ().isKinematic = false;
		car.GetComponent<CarController> ().enabled = true;
		car.GetComponent<Rotation> ().enabled = true;
		car.GetComponent<heicalcollision>().enabled = true;
		
		
		gamecontroll.SetActive(true);
		
		
		}
	
	
		IEnumerator wrongselect()
		{
		
		yield return new WaitForSeconds(1);
		
		// Hides the wrong-item notice one second after this coroutine starts.
		txtwrongitem.SetActive(false);
		
		}
	

	
	

		IEnumerator iskin()
		{
		
		yield return new WaitForSeconds(1);
		
		// After the one-second wait, clearing isKinematic lets physics move the sedan.
		carsedan.transform.GetComponent<Rigidbody>().isKinematic = false;
		
		
		}

}
