/*
 * Rolls a spawned barrel along world -Z at barrelSpeed units per second while spinning it about Y,
 * and sends any Enemy or Spider it hits straight into sinking. Spin and movement stop while the
 * time scale is zero.
 */
using UnityEngine;

public class BarrelController : MonoBehaviour {
    
    private Vector3 movement;
    private Rigidbody rb;

    public float barrelSpeed = 10f;

	void Start () {
        // Tips the barrel onto its side once, before the per-frame spin begins.
        transform.Rotate(new Vector3(0, 0, 90));
        rb = GetComponent<Rigidbody>();

    }
	
	void Update () {

        if (Time.timeScale != 0)
        {
            transform.Rotate(new Vector3(0, 45, 0) * Time.deltaTime);
            Move();
        }
    }

    void Move()
    {

        movement.Set(0, 0, -1);
        // Scaled by frame time: at speed 10 and 0.02 seconds a frame the barrel moves 0.2 units.
        movement = movement.normalized * barrelSpeed * Time.deltaTime;

        rb.MovePosition(transform.position + movement);
    }

    void OnCollisionEnter(Collision collision)
    {
        // A hit enemy or spider goes straight to sinking and removal, without its death animation.
        if (collision.gameObject.CompareTag("Enemy"))
        {
            EnemyHealth eh = collision.gameObject.GetComponent<EnemyHealth>();
            eh.StartSinking();
        }

        if (collision.gameObject.CompareTag("Spider"))
        {
            SpiderHealth sh = collision.gameObject.GetComponent<SpiderHealth>();
            sh.StartSinking();
        }
    }
}
