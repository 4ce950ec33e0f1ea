using UnityEngine;

/// <summary>
/// A tappable icon that toggles the interior camera on and off and swaps its own sprite to match.
/// </summary>
public class CameraSwitchScript : MonoBehaviour {
	bool FlagForCameraChange;
	public GameObject InsideCamera;
	public Camera UpperCamera;
	public Transform aimSprite;
	bool checkCamera;
	public AudioClip clip;
	public Sprite cam1;
	public Sprite cam2;
	public GameObject dashBoard;
	// Use this for initialization


	void Awake(){
		// FindWithTag finds only active objects; the inner camera starts off, so the inspector's
		// reference is kept when nothing is found.
		if (InsideCamera == null)
			InsideCamera = GameObject.FindWithTag ("innerCamera");
	}
	void Start () {
		// Only levels 0 to 20 look up the main camera here. Other levels need UpperCamera assigned
		// in the inspector.
		if (Application.loadedLevel <=20) {
			UpperCamera = GameObject.FindWithTag ("MainCamera").GetComponent<Camera>();
		}
		// The sprite shown at start is kept as the sprite for the camera-off state.
		cam1 = gameObject.GetComponent<SpriteRenderer> ().sprite;
	
	}
	
	// Update is called once per frame
	void Update () {
		// A tap counts only when it lands on this icon as seen through UpperCamera.
		if (Input.GetMouseButtonDown (0) && Mybutton.HitChecker (gameObject, UpperCamera)) {
			GetComponent<AudioSource> ().PlayOneShot (clip);

			if (FlagForCameraChange == false) {	
				FlagForCameraChange = true;		
				InsideCamera.SetActive (FlagForCameraChange);
				gameObject.GetComponent<SpriteRenderer> ().sprite = cam2;
			} else {
				FlagForCameraChange = false;
				InsideCamera.SetActive (FlagForCameraChange);
				gameObject.GetComponent<SpriteRenderer> ().sprite = cam1;
			}
		}
	}

	public void CameraEnableDisable(bool a){
		InsideCamera.SetActive (a);
	}
}
