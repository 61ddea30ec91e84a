/*
 * Destroys its own game object one second after it starts.
 */
using UnityEngine;

public class DestroyAfterSecond : MonoBehaviour {
    private float destroyAfter = 1;

    void Start()
    {
        Destroy(gameObject, destroyAfter);
    }
}
