/*
 * Damages the player while it stays inside this spider's trigger. Every timeBetweenAttacks
 * seconds, if the spider has health, it deals attackDamage and places blood where a forward ray
 * hits. Once the player's health reaches zero, it sets the playerDead trigger every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpiderAttack : MonoBehaviour
{
    public GameObject blood;
    public float timeBetweenAttacks = 0.5f;
    public int attackDamage = 5;

    Animator anim;
    GameObject player;
    DinasourHealth playerHealth;
    SpiderHealth enemyHealth;
    bool playerInRange;
    float timer;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = player.GetComponent<DinasourHealth>();
        enemyHealth = GetComponent<SpiderHealth>();
        anim = GetComponentInChildren<Animator>();
        playerInRange = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }

    void CreateParticle()
    {
        RaycastHit hit;

        // Blood appears only when the forward ray hits a collider, turned so its up axis follows
        // the surface normal.
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            Quaternion instanceRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
            Instantiate(blood, hit.point, instanceRotation);
        }
    }

    void Update()
    {
        // The timer keeps running while the player is out of range, so the first attack after the
        // player enters comes at once if half a second has passed.
        timer += Time.deltaTime;

        if (Time.timeScale != 0 && timer >= timeBetweenAttacks && playerInRange && enemyHealth.currentHealth > 0)
        {
            SpiderAttackAct();
        }

        if (playerHealth.currentHealth <= 0)
        {
            anim.SetTrigger("playerDead");
        }
    }

    void SpiderAttackAct()
    {
        timer = 0f;

        if (playerHealth.currentHealth > 0)
        {
            playerHealth.TakeDamage(attackDamage);
            CreateParticle();
        }
    }
}
