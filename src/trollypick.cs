/*
 * Runs a shopping sequence through trigger contacts and publishes the current stage in the static
 * counter. The trolley, the two pick zones and the cash counter each lock the joystick, snap the
 * character to a reference transform and start a coroutine. The pick coroutines hide item objects
 * at their rank copies and show the trolley copies, choosing the item set by scene index. After
 * checkout, some scenes show the success dialog with fixed amounts, while others re-enable a car
 * collider so that a later trigger hands control to the car.
 */
using UnityEngine;
using System.Collections;

public class trollypick : MonoBehaviour {
	public GameObject cararrow;
	/// <summary>
	/// Static stage marker: 0 at start, 1 after the trolley, 2 and 3 after each pick zone, 112
	/// while waiting after checkout, 113 once in the car. Start resets it because statics outlive
	/// scene loads.
	/// </summary>
	public static int counter=0;
	public GameObject trollycashcponter,trollylight,trollyorignal,trolly,parkingRef,parkingRefoil,parkingcash;
	public GameObject moveturnjoystick;
	public GameObject fruititem1rank,fruititem1trolly,fruititem2rank,fruititem2trolly,oilitem1rank,oilitem1trolly,oilitem2rank,oilitem2trolly;
	public GameObject milkitem1rank,milkitem1trolly,milkitem2rank,milkitem2trolly,chocoitem1rank,chocoitem1trolly,chocoitem2rank,chocoitem2trolly;
	public GameObject cashperson;
	public GameObject carcamer,cartiltcontroll,car,person;
	public GameObject carcolllide;
	public GameObject trollycarcollide;
	public	GameObject personarrow;
	public TextMesh expenseval,curentbalval,totalbalval,lvlbonusval;
	
	// Use this for initialization
	void Start () 
	{
		counter=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.name =="trollylight")
		{
			heicalcollision.parkingcounter=2;
			counter=1;
		// The first child of this object is the carried trolley, shown in place of the
		// trolleylight marker.
		trolly = transform.GetChild(0).gameObject;
		trollylight.SetActive(false);
		trolly.SetActive(true);
		}
		if(col.name=="cubecarcollide")
		{
			cararrow.SetActive(true);
			counter =113;
			moveturnjoystick.SetActive(false);
			carcamer.SetActive(true);
			cartiltcontroll.SetActive(true);
			car.GetComponent<Rigidbody>().isKinematic=false;
			person.SetActive(false);
			personarrow.SetActive(false);
			trollycarcollide.SetActive(false);
		}
		if(col.name=="girlpickfruit")
		{
			counter=2;
			moveturnjoystick.SetActive(false);
			// Disabling the trigger's object makes each pick zone fire only once.
			col.gameObject.SetActive(false);
			GetComponent<Animation>().CrossFade("idle");
			// Copies only x and z from parkingRef and keeps the character's own height, so it
			// stands at the reference spot facing its rotation.
			transform.position = new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			transform.rotation=parkingRef.transform.rotation;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar3");
			
			StartCoroutine("fruitpick");
		}
		if(col.name=="girlpickoil")
		{
			counter=3;
			moveturnjoystick.SetActive(false);
			col.gameObject.SetActive(false);
			GetComponent<Animation>().CrossFade("idle");
			transform.position = new Vector3(parkingRefoil.transform.position.x,transform.position.y,parkingRefoil.transform.position.z);
			transform.rotation=parkingRefoil.transform.rotation;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar3");
			StartCoroutine("oilpick");
		}
		if(col.name=="trollycashcounter")
		{
			moveturnjoystick.SetActive(false);
			col.gameObject.SetActive(false);
			trollycashcponter.SetActive(false);
		    GetComponent<Animation>().CrossFade("idle");
			transform.position = new Vector3(parkingcash.transform.position.x,transform.position.y,parkingcash.transform.position.z);
			transform.rotation=parkingcash.transform.rotation;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ccounter");
			StartCoroutine("cashcounter1");
			// Scenes 4, 5, 7 and 9 end at checkout. Scenes 6, 10 and 12 go on to the car through
			// carparkhouse. Any other scene gets only the cashier animation.
			if(Application.loadedLevel ==4||Application.loadedLevel==5||Application.loadedLevel==7||Application.loadedLevel==9)
			{
				StartCoroutine("lvlcomplete");
			}
			if(Application.loadedLevel ==6||Application.loadedLevel==10||Application.loadedLevel ==12)
			{
				StartCoroutine("carparkhouse");
			}
		}
	}



	/// <summary>
	/// Two picks, each made of a 1 s wait, the pick animation, a 2 s wait and then one item swap.
	/// Scene 4 swaps fruit items, and scenes 5, 6, 7, 9, 10 and 12 swap milk items. The joystick
	/// returns after a final second, 7 s in all.
	/// </summary>
	IEnumerator fruitpick()
	{
		yield return new WaitForSeconds(1f);
		GetComponent<Animation>().CrossFade("pickitem1");
		yield return new WaitForSeconds(2f);
		if(Application.loadedLevel == 4)
		{
		fruititem1rank.SetActive(false);
        fruititem1trolly.SetActive(true);
		}
		if(Application.loadedLevel == 5 ||Application.loadedLevel==6 ||Application.loadedLevel==10 ||Application.loadedLevel==12 ||Application.loadedLevel==7 ||Application.loadedLevel==9)
		{
			milkitem1rank.SetActive(false);
			milkitem1trolly.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		GetComponent<Animation>().CrossFade("pickitem1");
		yield return new WaitForSeconds(2f);
		if(Application.loadedLevel==4)
		{
		fruititem2rank.SetActive(false);
		fruititem2trolly.SetActive(true);
		}
		if(Application.loadedLevel == 5 ||Application.loadedLevel==6 ||Application.loadedLevel==10 ||Application.loadedLevel==12 ||Application.loadedLevel==7 ||Application.loadedLevel==9)
		{
			milkitem2rank.SetActive(false);
			milkitem2trolly.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar11");
		moveturnjoystick.SetActive(true);	
	}
	
	/// <summary>
	/// Same timing as fruitpick. Scene 4 swaps the oil items and the other listed scenes swap the
	/// chocolate items.
	/// </summary>
	IEnumerator oilpick()
	{
		yield return new WaitForSeconds(1f);
		GetComponent<Animation>().CrossFade("pickitem1");
		yield return new WaitForSeconds(2f);
		if(Application.loadedLevel==4)
		{
		oilitem1rank.SetActive(false);
		oilitem1trolly.SetActive(true);
		}
		if(Application.loadedLevel == 5 ||Application.loadedLevel==6 ||Application.loadedLevel==10 ||Application.loadedLevel==12 ||Application.loadedLevel==7 ||Application.loadedLevel==9)
		{
			chocoitem1rank.SetActive(false);
			chocoitem1trolly.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		GetComponent<Animation>().CrossFade("pickitem1");
		yield return new WaitForSeconds(2f);
		if(Application.loadedLevel ==4)
		{
		oilitem2rank.SetActive(false);
		oilitem2trolly.SetActive(true);
		}
		if(Application.loadedLevel == 5 ||Application.loadedLevel==6 ||Application.loadedLevel==10 ||Application.loadedLevel==12 ||Application.loadedLevel==7 ||Application.loadedLevel==9)
		{
			chocoitem2rank.SetActive(false);
			chocoitem2trolly.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar11");
		moveturnjoystick.SetActive(true);	
	}
	/// <summary>
	/// Starts the cashier's move animation 0.3 s after arrival at the counter.
	/// </summary>
	IEnumerator cashcounter1()
	{
		
		yield return new WaitForSeconds(0.3f);
		cashperson.GetComponent<Animation>().Play("move");
	}


	IEnumerator carparkhouse()
	{
		// The counter is set before the 7 s wait, so stage 112 is visible at once. Afterwards the
		// joystick returns and carcolllide is reactivated.
		counter=112;
		yield return new WaitForSeconds(7f);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar11");
		moveturnjoystick.SetActive(true);	
		carcolllide.SetActive(true);
		
	}

	IEnumerator lvlcomplete()
	{
		if(Application.loadedLevel==4)
		{
			// The wait precedes setting timeScale to 0, because WaitForSeconds would never finish
			// in frozen time. Scene 4 shows an expense of 100 taken from 500, leaving 400, with a
			// bonus of 800.
			yield return new WaitForSeconds(9f);
		Time.timeScale=0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();

			expenseval.text = 100.ToString();
			curentbalval.text = 500.ToString();
			totalbalval.text = 400.ToString();
			lvlbonusval.text = 800.ToString();
            

		}
		// These scenes, like the next block, show an expense of 150 taken from 500, leaving 350,
		// with a bonus of 900.
		if(Application.loadedLevel== 5 ||Application.loadedLevel==7 ||Application.loadedLevel==9)
		{
			yield return new WaitForSeconds(9f);
		Time.timeScale=0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();

			expenseval.text = 150.ToString();
			curentbalval.text = 500.ToString();
			totalbalval.text = 350.ToString();
			lvlbonusval.text = 900.ToString();
		}
		if(Application.loadedLevel==6 ||Application.loadedLevel==10 ||Application.loadedLevel==12)
		{
			yield return new WaitForSeconds(9f);
		Time.timeScale=0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			expenseval.text = 150.ToString();
			curentbalval.text = 500.ToString();
			totalbalval.text = 350.ToString();
			lvlbonusval.text = 900.ToString();


		}
	}
}
