/*
 * Moves the tank backward along its forward axis each physics step and removes it after 20
 * seconds, decrementing the shared tank count.
 */
using UnityEngine;

public class TankMovement : MonoBehaviour
{
    Rigidbody tankRigidbody;
    public float speed = 25f;

    void Awake()
    {

    }

    void Start()
    {
        Invoke("DestroyTank", 20f);
    }

    void FixedUpdate()
    {
        transform.position -= transform.forward * speed * Time.deltaTime;
    }

    void DestroyTank()
    {
        TankSpawnManager.TANKS_COUNT--;
        Destroy(gameObject);
    }
}
