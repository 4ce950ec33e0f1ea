/*
 * Ends a level when the character controller touches the goal or a fail object. The goal adds 100
 * to saved cash once. Both outcomes then freeze time, show a dialog from the main camera and hide
 * the controls.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
    public GameObject controls;

    public GameObject playerCube;
    public GameObject[] cashAnim;
    public TextMesh tmCash;
    /// <summary>
    /// Static once-only guard shared by all instances; Start resets it.
    /// </summary>
    static bool rewardGiven = false;
    static bool val2 = false;

    void Start()
    {
        rewardGiven = false;
        val2 = false;
        playerCube.SetActive(false);
    }

    void Update()
    {

    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log(hit.collider.name);

        // The goal is matched by object name, while fail objects are matched by tag.
        if (hit.collider.name == "destination")
        {
            Debug.Log(hit.collider.name);
            if (!rewardGiven)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                rewardGiven = true;
                
                // A time scale of 0 freezes physics and scaled timers until something sets it
                // back.
                Time.timeScale = 0.0f;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                controls.SetActive(false);

            }

        }
        // Has no once-only guard, so each fail contact calls Dia_Failed again.
        if (hit.collider.tag == "fail")
        {

                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                Time.timeScale = 0.0f;
                controls.SetActive(false);
            
        }
    }
}
