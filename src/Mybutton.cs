using UnityEngine;

public class Mybutton
{
	/// <summary>
	/// True when the ray from cam through the mouse position hits the button's collider.
	/// </summary>
	public static bool HitChecker (GameObject button, Camera cam)
	{
		RaycastHit hit;
		return Physics.Raycast (cam.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.gameObject == button;
	}
}
