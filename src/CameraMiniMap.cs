using UnityEngine;

public class CameraMiniMap : MonoBehaviour
{
    [SerializeField]
    private Transform target;
    // Use this for initialization
    private void Start()
	{
	}
    // Update is called once per frame
    private void LateUpdate()
	{
        // Runs in LateUpdate, so it follows the target's final position, staying 100 units above
        // and looking straight down.
        transform.position = new Vector3(target.position.x, target.position.y+100, target.position.z);
        transform.eulerAngles = new Vector3(90, 0f, 0f);
    }
}
