using UnityEngine;

public class rebootWar : MonoBehaviour {
	public GameObject reboot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
