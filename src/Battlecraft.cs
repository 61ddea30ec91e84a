/*
 * Moves the object forward at 90 units per second, tilts it from the Vertical and Horizontal axes,
 * and lifts it back onto the active terrain whenever it sinks below the surface.
 */
using UnityEngine;

public class Battlecraft : MonoBehaviour
{
    private Rigidbody m_Rigidbody;
    private float m_Lift;
    // Use this for initialization
    private void Start()
	{
        m_Lift = 0f;
        m_Rigidbody = GetComponent<Rigidbody>();
    }
    // Update is called once per frame
    private void Update()
	{
        transform.position = transform.position + transform.forward * Time.deltaTime * 90;
        // The tilt is in degrees per frame, not scaled by time.
        transform.Rotate(Input.GetAxis("Vertical"), 0, -Input.GetAxis("Horizontal"));
        var terrainH = Terrain.activeTerrain.SampleHeight(transform.position);
        if(terrainH > transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, terrainH, transform.position.z);
        }

    }
}
