using UnityEngine;

public class heicalcollision : MonoBehaviour {
	/// <summary>
	/// Parking stage of the vehicle; trollypick sets it to 2 when the trolley is taken.
	/// </summary>
	public static int parkingcounter;
}
