/*
 * Fails the level when this object hits anything tagged ground. Half a second later it freezes
 * time and opens the main camera's failure dialog.
 */
using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {
	private Camera cam;
	private bool levelFailed;
	// Use this for initialization
	void Start () {
	// The camera is cached once here so that anim can reach its dialog component.
	cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		levelFailed=false;
	}
	
	void Update () {

	}

	void OnCollisionEnter(Collision col)
	{

		if(col.collider.tag=="ground")
		{
			StartCoroutine("anim");
				}
	}

	IEnumerator anim()
	{
		
		yield return new WaitForSeconds (0.5f);
		Time.timeScale=0;
		Debug.Log("level failed");
		cam.GetComponent<GameDialogs>().Dia_Failed();
		if(!levelFailed)
		{
			levelFailed=true;
		}
	}
}
