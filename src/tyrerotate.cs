using UnityEngine;

public class tyrerotate : MonoBehaviour {
	public static bool tyreR=false;
	
	// Use this for initialization
	void Start () {
		tyreR=false;
			}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(10,0,0);
	}
}
