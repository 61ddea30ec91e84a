/*
 * Trigger zone that reports whether an object tagged "Plane" is inside it. The flag is set on
 * every stay frame and cleared on exit, and the value is logged each time. GameController polls
 * GetKeyMisson together with a zero throttle to complete a mission.
 */
using UnityEngine;

public class EndCheckEvent : MonoBehaviour
{
    
    private bool keyMission4;
    
    // Use this for initialization
    void Start()
    {
        keyMission4 = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Plane")
        {
            keyMission4 = true;
        }
        Debug.Log(keyMission4);   
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Plane")
        {
            keyMission4 = false;
        }
        Debug.Log(keyMission4);
    }

    public bool GetKeyMisson()
    {
        return keyMission4;
    }
}
