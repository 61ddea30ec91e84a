/*
 * Spawns one copy of the assigned effect prefab when the object starts; the per-frame update does
 * nothing.
 */
using UnityEngine;

public class DestroyAfterCollision : MonoBehaviour {
    float speed;
    Vector3 direction;
    Rigidbody mRigidbody;

    [SerializeField]
    private GameObject mEffect;
    void Start()
    {
        Instantiate(mEffect);
    }

    void Update()
    {
           
    }
}
