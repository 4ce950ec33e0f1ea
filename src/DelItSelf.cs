using UnityEngine;

public class DelItSelf : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rises 0.1 local units per frame. This depends on frame rate: at 60 fps it is 6 units per
        // second.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.1f, transform.localPosition.z);
    }
}
