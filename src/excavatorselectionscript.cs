/*
 * Runs the vehicle selection screen. exnumber is kept between 1 and 3 by the left and right taps.
 * Each Update checks the saved myCash3 to decide whether that vehicle is unlocked, shows the lock
 * text and price, highlights the matching model, and writes bus, which the next scene's scripts
 * read. Tapping select loads the next scene only while sel is true.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	int exnumber;
	public Camera cam;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject red;
	public GameObject yellow;
	public GameObject left;
	public GameObject right;
	public GameObject three;
	public GameObject four;

	/// <summary>
	/// bus is static, so its value survives the load into the next scene.
	/// </summary>
	public static int bus = 1;



	// Use this for initialization
	void Start () {
		bus = 1;
		sel = false;
		exnumber = 1;

		totalSCore.text = PlayerPrefs.GetInt ("myCash3")+" $";

	}

public	static bool sel ;

public TextMesh prices;
public TextMesh totalSCore;
	bool isChanged;
	// Update is called once per frame
	void Update () {
		// On Android the back key arrives as Escape, and it returns to the previous scene.
		if (Input.GetKeyUp (KeyCode.Escape))
			if(Application.platform == RuntimePlatform.Android)
				Application.LoadLevel (Application.loadedLevel-1);


				if (exnumber == 1) {
					textLocked.SetActive (false);
						sel = true;
						prizeObj.SetActive(false);
				} 
		else if (exnumber == 2) {
				// Example: with 2700 saved, vehicle 2 at 2500 is unlocked, while vehicle 3 stays
				// locked and shows its 3000 price.
				if (PlayerPrefs.GetInt ("myCash3") >= 2500) {
						textLocked.SetActive (false);
						sel = true;
						prizeObj.SetActive(false);
				} else {
						textLocked.SetActive (true);
					prices.text = " 2500 $";
					prizeObj.SetActive(true);
						sel = false;
				}
		}else if (exnumber == 3) {
			if (PlayerPrefs.GetInt ("myCash3") >= 3000) {
				textLocked.SetActive (false);
				sel = true;
				prizeObj.SetActive(false);
			} else {
				textLocked.SetActive (true);
				prices.text = " 3000 $";
				prizeObj.SetActive(true);
				sel = false;
			}
		}

			// This is written with 1 every frame, whatever vehicle is shown;
			// VehicleController.ChangeCar reads this key.
			PlayerPrefs.SetInt ("choice", 1);
		Debug.Log("update");

		if (exnumber == 1) {
			
			yellow.SetActive (true);
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive (false);
			bus = 1;
			print ("left click" + bus + "xx");
						prices.text = " ";
		} else if (exnumber == 2) {
		
			
		
			yellow.SetActive (false);
			bus = 2;
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive (true);
			print ("left click" + bus + "yy");
		} else if (exnumber == 3) {
			
			yellow.SetActive (false);
			bus = 3;
			three.SetActive(true);
			red.SetActive (false);
			four.SetActive(false);
			print ("left click" + bus + "yy");
			
			
		} 


		//* * * * * * * * * *  ray *  * * * * * * * * *
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if( Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log (hit.collider.name);
			if(hit.collider.gameObject == left )
			{
									
				print("left click" + bus);
				// left moves up and right moves down, and the guards keep exnumber within 1 to 3.
				if (exnumber < 3) {
	
						exnumber++;
				}
			}
			if(hit.collider.gameObject == right && exnumber >1)
			{
					print("rite click" + bus);
                    
					exnumber--;
			}
			// The button is matched by name. sel holds the lock check made earlier in this same
			// frame.
			if(hit.collider.name == "select" && sel == true)
			{
				Application.LoadLevel(Application.loadedLevel+1);
			}
		}

				
				
	}
	
}
