/*
 * Turns this tower toward the player each frame while the player has health; the Slerp factor 200
 * times delta time reaches 1 at frame times of 5 ms or more.
 */
using UnityEngine;

public class TankTowerController : MonoBehaviour
{
    Transform player;
    private float rotationSpeed = 200f;
    DinasourHealth dinasourHealth;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        dinasourHealth = player.GetComponent<DinasourHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        if (dinasourHealth.currentHealth > 0)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), rotationSpeed * Time.deltaTime);
        }
    }
}
