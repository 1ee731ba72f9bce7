/*
 * Destroys any colliding object tagged Helicopter and logs the name of everything that hits it.
 */
using UnityEngine;

public class BlockerController : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("BlockerController: " + collision.gameObject.name);
        if (collision.gameObject.CompareTag("Helicopter"))
        {
            Destroy(collision.gameObject);
        }
    }
}
