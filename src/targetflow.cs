using UnityEngine;

public class targetflow : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	    // Follows the target on X and Z but keeps this object's own height.
	    transform.position = new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z);
	}
}
