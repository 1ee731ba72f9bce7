/*
 * Lets an enemy bite the player while the player is inside its trigger, at most once per
 * timeBetweenAttacks seconds, and spawns blood where a ray along the enemy's facing meets a
 * surface. Attacks stop while paused or once either side's health is zero.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
	public GameObject blood;
	Animator anim;
	GameObject player;
	DinasourHealth playerHealth;
	EnemyHealth enemyHealth;
	bool playerInRange;
    float timer;
    public float timeBetweenAttacks = 0.5f;
    public int attackDamage = 5;



    void Awake ()
    {
        player = GameObject.FindGameObjectWithTag ("Player");
        playerHealth = player.GetComponent <DinasourHealth> ();
        enemyHealth = GetComponent<EnemyHealth>();
        anim = GetComponentInChildren <Animator> ();
    }


    void OnTriggerEnter (Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }


    void OnTriggerExit (Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }

    void CreateParticle()
    {

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            // Turns the blood's up axis toward the hit surface's normal.
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
            Instantiate(blood, hit.point, rotation);
        }

    }

    void Update ()
    {        
        // The timer keeps growing while the player is out of range, so an enemy that has waited
        // attacks on the first frame the player enters.
        timer += Time.deltaTime;

        if(Time.timeScale != 0 && timer >= timeBetweenAttacks && playerInRange && enemyHealth.currentHealth > 0)
        {
            Attack ();
        }

        if(playerHealth.currentHealth <= 0)
        {
            // Set again on each frame the player stays dead.
            anim.SetTrigger ("playerDead");
        }
	}


	void Attack ()
    {
        timer = 0f;

        if(playerHealth.currentHealth > 0)
        {
            playerHealth.TakeDamage (attackDamage);    
            CreateParticle();
        }
    }
}
