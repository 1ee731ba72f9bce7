using UnityEngine;

public class DinasourMovement : MonoBehaviour
{
    public float speed = 20f;
    private Vector3 movement;
    private Rigidbody rb;
    private DinasourHealth dinasourHealth;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        dinasourHealth = GetComponent<DinasourHealth>();
    }

    void Update()
    {
        // Only a living player runs; deltaTime is 0 while paused, so it stands still then.
        if (dinasourHealth.currentHealth > 0)
        {
            Move(Input.GetAxis("Horizontal"));
        }
    }

    void Move(float horizontal)
    {
        // Heads toward world +z at speed units per second, steered sideways, moved through the
        // Rigidbody.
        movement.Set(horizontal, 0, 1);
        movement = movement.normalized * speed * Time.deltaTime;

        rb.MovePosition(transform.position + movement);
    }
}
