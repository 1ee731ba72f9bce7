/*
 * Steers a projectile at the object tagged Player every frame, flying along its own facing, and
 * destroys it on its first collision.
 */
using UnityEngine;

public class FireSphereMovement : MonoBehaviour
{
    Transform player;
    Vector3 movement;
    float moveSpeed = 25f;
    private float rotationSpeed = 100f;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // With rotationSpeed 100, the Slerp factor reaches 1 once a frame takes 10 ms or more, so
        // the turn then completes at once.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), rotationSpeed * Time.deltaTime);
        transform.position += transform.forward * moveSpeed * Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject);
    }
}
