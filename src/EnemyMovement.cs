/*
 * While both the enemy and the player are alive, eases the enemy's rotation toward the player and
 * moves it along its own forward axis at moveSpeed units per second.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    private Transform player;
    private DinasourHealth dinasourHealth;
    private EnemyHealth enemyHealth;
    private float moveSpeed = 20f;
    private float rotationSpeed = 10f;

    void Awake ()
    {
        player = GameObject.FindGameObjectWithTag ("Player").transform;
        dinasourHealth = player.GetComponent<DinasourHealth>();
        enemyHealth = GetComponent<EnemyHealth>();
    }


    void Update ()
    {
        if(enemyHealth.currentHealth > 0 && dinasourHealth.currentHealth > 0)
        {

            // A blend factor of 10 × 0.016, about 0.16 at 60 frames per second, closes roughly a
            // sixth of the remaining angle per frame, so the path curves toward the player.
            transform.rotation = Quaternion.Slerp (transform.rotation, 
                Quaternion.LookRotation(player.position - transform.position), rotationSpeed*Time.deltaTime);

            transform.position += transform.forward * moveSpeed* Time.deltaTime;
        }

    }

}
