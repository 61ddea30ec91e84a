/*
 * Checkpoint trigger that adds one to GameController's checkpoint count the first time an object
 * tagged "Plane" enters, then deactivates itself.
 */
using UnityEngine;

public class EventCheckPoint : MonoBehaviour
{
    [SerializeField]
    private bool key;
    private bool keyMisson2;
    [SerializeField]
    private GameController gameContoller;

    // Use this for initialization
    void Start()
    {
        keyMisson2 = false;
        key = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider col)
    {
        Debug.Log(col.gameObject.tag);
        if (col.gameObject.tag == "Plane" && key)
        {
            gameContoller.UpCountCheckPoint();
            // Start runs once, so key stays false even if the object is reactivated, and the
            // checkpoint never counts twice.
            key = false;
            gameObject.SetActive(false);
        }
    }

    public bool KeyMission2()
    {
        return keyMisson2;
    }

}
