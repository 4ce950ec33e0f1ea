/*
 * Hands driving from the excavator to the dumper. ChangeCar is called by excavatormovement once
 * picking ends, and ApplyBreaks forwards its message to excavator1 and dumper without using its
 * argument.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {

public GameObject excavator1;
public GameObject excavator2;
public GameObject dumper;

public GameObject[] exc;	

	// Use this for initialization
	void Start () {
	ActiveExc();
		
			GetComponent<AudioListener>().enabled = true;
	}
	

public void ActiveExc()
	{
	
	}
	// Update is called once per frame
	void Update () {
	
	}

public void ChangeCar()
	{
		for ( int i = 0; i < exc.Length; i++) 
		{
			// "choice" is written as 1 by the selection screen, so every entry except index 1 is
			// disabled.
			if(i != PlayerPrefs.GetInt("choice"))
			{
			exc[i].GetComponent<CarController>().enabled = false;
			exc[i].GetComponent<Rotation>().enabled = false;

			}
					}
		
		dumper.GetComponent<Rigidbody> ().isKinematic = false;
		dumper.GetComponent<CarController> ().enabled = true;
		dumper.GetComponent<CarController>().Default();
		dumper.GetComponent<Rotation>().enabled = true;

					
	}

public void ApplyBreaks(bool a)
	{
	excavator1.SendMessage("ApplyBreaks");
	dumper.SendMessage("ApplyBreaks");
	}



}
