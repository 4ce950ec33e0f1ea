// Stand-in for the car-controller package (RCC): only what TimeController touches.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
}

public class RCCCarChange
{
	public static bool camerachange;
}
