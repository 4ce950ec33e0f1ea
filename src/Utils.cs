/*
 * Scales coordinates laid out for an 800 by 480 reference screen to the current screen in pixels.
 * getX matches percX, and getY matches percY.
 */
using UnityEngine;

public class Utils
{
	public static float getY (float valY) {
			float percentageOfHeight = (valY / 480) * 100;
			return ((percentageOfHeight / 100) * Screen.height );
	}

	public static float getX (float valX) {
			// Example: 400 on a screen 1920 pixels wide gives 50 percent, which is 960 pixels.
			float percentageOfWidth = (valX / 800) * 100;
			return ((percentageOfWidth / 100) * Screen.width );
	}


	
	//Percent of screen%
	public static float percX(float valX){
		
		float percentageOfWidth = (valX / 800) * 100;
		return ((percentageOfWidth / 100) * Screen.width );
		
	}
	public static float percY(float valY){
		
		float percentageOfHeight = (valY / 480) * 100;
		return ((percentageOfHeight / 100) * Screen.height );
		
	}

	public bool isBackKeyPressed ()
	{
			return Input.GetKeyDown (KeyCode.Escape);
	}

	}
