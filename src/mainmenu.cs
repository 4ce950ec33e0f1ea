/*
 * Drives the main menu. Start loads the ad networks, fetches and shows an interstitial and, on
 * Android only, creates a native exit dialog through a Java class. Each frame it casts a ray from
 * the mouse position. On a left click it acts on the hit collider's name: it loads scene 1, opens
 * a more-apps link, sends feedback mail or shows the exit dialog. The Android back key also shows
 * that dialog.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {
                Ray ray;
                RaycastHit hit;
                public GameObject dialogexit;
	public static bool ads=false;
	public GameObject fb;
	public GameObject exit,play,moreapps,yes,no;
	AndroidJavaClass exitClass;

	AndroidJavaObject exitClassObject;
    void Start () {

		AdNetworkID_Android.LoadAdNetworks();
		
		HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
		HZInterstitialAd.fetch("default");
		HZInterstitialAd.show("default");


		if (Application.platform == RuntimePlatform.Android)
		{
		exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
		exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
		exitClassObject.Call("CreateExitDialog");
		}

    }

                void Update () 
                {
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			AdMob.showInterstitial();
			exitClassObject.Call("ShowExitDialog");

		}
                                // ScreenPointToRay uses Camera.main, so the scene needs a camera
                                // tagged MainCamera.
                                ray = Camera.main.ScreenPointToRay (Input.mousePosition);  
			if(Physics.Raycast(ray,out hit))
			{
				if(Input.GetMouseButtonDown(0))
				{
					Debug.Log(hit.collider.name);
					if(hit.collider.name=="play")
					{
						Application.LoadLevel(1);
					}
					if(hit.collider.name =="moreapps" ||  hit.collider.gameObject == moreapps)
					{
						AdNetwork.moreAppsLink();
					}
					if(hit.collider.name=="feedback")
					{
						AdNetwork.SendFeedbackMail();
					}
					if(hit.collider.name == "exit")
					{
						

						if (exitClassObject != null)
							exitClassObject.Call("ShowExitDialog");

			
					}

	

			}
		}

		
                }
	IEnumerator changecolor (GameObject gob)
	{
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color=Color.white;
	}

}
