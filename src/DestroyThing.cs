/*
 * Scores a character's collisions in a level. Each hummer contact plays an attack animation, adds
 * a hit and pushes the car after a delay. Hit thresholds swap life-marker materials, and 75 hits
 * start a finishing coroutine. Telephone, trash, parking and roadblock contacts push the object
 * and start a coroutine that shows a coin prefab for 1.7 s before adding to the static cash.
 * Update displays cash each frame, and the finishing coroutine banks it into saved myCash3 and
 * opens the success dialog.
 */
using UnityEngine;
using System.Collections;

public class DestroyThing : MonoBehaviour
{

   
    /// <summary>
    /// Cleared by hummerDestroy 4 s after the 75-hit point, after which hummer contacts stop
    /// counting.
    /// </summary>
    static bool hummerOn = true;
    private static int hummerCount;
    bool hummerDestroying;

    public GameObject hummer, hummerSmoke, hummerFire, hummerLife1, hummerlife2, hummerlife3, MainCamera;

    public Material newMaterial;
    void Start()
    {
        enemyBonusPaid = false;
        roadblk = false;
        telephone = false;
        signal = false;
        dustbin = false;
        hummerOn = true;
        hummerCount = 0;
        cash = 0;


    }


    public GameObject coins, coin_position, coins2, coins3, coins4,coins5;

    private GameObject car,clone,clone2,clone3,clone4,clone5;
    
    /// <summary>
    /// Each flag stops its object type from paying again until its coroutine clears it 2 s later;
    /// contacts in that window only push the object.
    /// </summary>
    static bool telephone, dustbin, signal,roadblk;
    static bool enemyBonusPaid;
    /// <summary>
    /// Public static level total; Start zeroes it, and coin coroutines add 1, 2 or 50.
    /// </summary>
    public static int cash;

    public TextMesh TotalCash;
    string count;


    void Update()
    {
		// The enemy bonus of 50 pays once per level, because enemyBonusPaid is never cleared
		// inside a level.
		if(heroattack.EnemyCount==1 || carhit.enemy1dead)
		{
			if(!enemyBonusPaid)
			{
				enemyBonusPaid = true;
				StartCoroutine("coindisable4");
			}
		}


		// Read and logged only; nothing here uses count further.
		count = PlayerPrefs.GetInt("myCash3").ToString();
		print("Counter "+count);

        TotalCash.text = cash + " $";
		print ("HummerCount    :" +hummerCount);

		// Checks run every frame and stack, so at 60 hits both the 25 and 50 blocks repeat each
		// frame.
		if (hummerCount >= 25) {

			hummerLife1.GetComponent<Renderer>().material = newMaterial;
			hummerSmoke.SetActive(true);

		}

		if (hummerCount >= 50) {

			hummerlife2.GetComponent<Renderer>().material = newMaterial;
		}

		if (hummerCount >= 75) {
		
			hummerlife3.GetComponent<Renderer>().material = newMaterial;
			hummerFire.SetActive(true);
			// Started once: the count stays at 75 or more in every frame after.
			if (!hummerDestroying)
			{
				hummerDestroying = true;
				StartCoroutine("hummerDestroy");
			}

		}
	
	}

  void OnControllerColliderHit(ControllerColliderHit hit)
    {

        // Each reported contact adds a hit and starts its own cardestroy coroutine.
        if (hit.collider.name == "hummercar"&& hummerOn)
        {
            JoystickEvent.animationstart = false;
            GetComponent<Animation>().CrossFade("attack3");
            hummerCount++;
            // Holds only the latest hummer hit; cardestroy pushes whatever car refers to 0.5 s
            // later.
            car = hit.collider.gameObject;
            StartCoroutine("cardestroy");

            Handheld.Vibrate();
        }

        if (hit.collider.tag == "telephone") {
            // Every pushed object gets the same fixed world-space force on every contact.
            hit.collider.gameObject.GetComponent<Rigidbody>().AddForce(40, 25, 50);
            if (!telephone)
            {
                telephone = true;
                StartCoroutine("coindisable");
            }
        }

        if (hit.collider.tag == "trash")
        {
            hit.collider.gameObject.GetComponent<Rigidbody>().AddForce(40, 25, 50);
            if (!dustbin)
            {
                dustbin = true;
                StartCoroutine("coindisable2");
            }
        }

        if (hit.collider.tag == "parking")
        {
            hit.collider.gameObject.GetComponent<Rigidbody>().AddForce(40, 25, 50);
            if (!signal)
            {
                signal = true;
                StartCoroutine("coindisable3");
            }
        }

        if (hit.collider.tag == "roadblock")
        {
			hit.collider.gameObject.GetComponent<Rigidbody>().AddForce(40, 25, 50);
            if (!roadblk)
            {
                roadblk = true;
                StartCoroutine("coindisable5");
            }
        }

	}
	


	IEnumerator hummerDestroy()
	{
		// Runs on scaled time: 4 s until counting stops, then 2 more before banking cash and
		// pausing.
		yield return new WaitForSeconds (4);
		hummerOn = false;
		yield return new WaitForSeconds (2);
        // Adds the level cash to the saved total, e.g. a saved 120 plus 37 earned stores 157.
        PlayerPrefs.SetInt("myCash3", PlayerPrefs.GetInt("myCash3") + cash);
        MainCamera.GetComponent<GameDialogs>().Dia_Success();
        Time.timeScale = 0.0f;
	}

    IEnumerator coindisable()
    {
        clone = (GameObject)Instantiate(coins, coin_position.transform.position, coin_position.transform.rotation);
        Handheld.Vibrate();
        yield return new WaitForSeconds(1.7f);
        Destroy(clone);
        yield return new WaitForSeconds(0.3f);
        // The flag clears 2 s after the hit, so telephone contacts pay at most once per 2 s.
        telephone = false;
       cash++;

    }

    IEnumerator coindisable2()
    {
        clone2 = (GameObject)Instantiate(coins2, coin_position.transform.position, coin_position.transform.rotation);
        Handheld.Vibrate();
        yield return new WaitForSeconds(1.7f);
        Destroy(clone2);
        yield return new WaitForSeconds(0.3f);
        dustbin = false;
        // Trash pays 2; the other object types pay 1.
        cash+= 2;
    }

    IEnumerator coindisable3()
    {
        clone3 = (GameObject)Instantiate(coins3, coin_position.transform.position, coin_position.transform.rotation);
        Handheld.Vibrate();
        yield return new WaitForSeconds(1.7f);
        Destroy(clone3);
        yield return new WaitForSeconds(0.3f);

        signal = false;
        cash++;

    }

    IEnumerator coindisable4()
    {
        clone4 = (GameObject)Instantiate(coins4, coin_position.transform.position, coin_position.transform.rotation);
        // Adds 50 after 2 s; unlike the other coin coroutines it does not vibrate.
        yield return new WaitForSeconds(1.7f);
        Destroy(clone4);
        yield return new WaitForSeconds(0.3f);
        cash+=50;
    }

    IEnumerator coindisable5()
    {
        clone5 = (GameObject)Instantiate(coins5, coin_position.transform.position, coin_position.transform.rotation);
        Handheld.Vibrate();
        yield return new WaitForSeconds(1.7f);
        Destroy(clone5);
        yield return new WaitForSeconds(0.3f);
        roadblk = false;
        cash++;

    }

    IEnumerator cardestroy()
    {
        yield return new WaitForSeconds(0.5f);
        car.GetComponent<Rigidbody>().AddForce(40, 25, 50);
        yield return new WaitForSeconds(0.5f);
        // Re-enables the animation flag that was cleared on the hit, 1 s of scaled time later.
        JoystickEvent.animationstart = true;
    }

   
}
