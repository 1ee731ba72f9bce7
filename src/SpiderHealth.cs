/*
 * Tracks spider health. The first TakeDamage call adds the amount to the score, takes 100 health
 * and kills the spider whatever its health. The collider then becomes a trigger, the die animation
 * plays, and the spider sinks for 2 seconds before being destroyed.
 */
using UnityEngine;

public class SpiderHealth : MonoBehaviour
{
    public int startingHealth = 100;
    public int currentHealth;
    public float sinkSpeed = 2.5f;

    Animator anim;
    CapsuleCollider capsuleCollider;
    bool isDead;
    bool isSinking;

    void Awake()
    {
        anim = GetComponent<Animator>();
        capsuleCollider = GetComponent<CapsuleCollider>();
        currentHealth = startingHealth;
    }

    // Start is called before the first frame update
    void Start()
    {
        currentHealth = startingHealth;
    }

    // Update is called once per frame
    void Update()
    {
        if (isSinking)
        {
            transform.Translate(-Vector3.up * sinkSpeed * Time.deltaTime);
        }
    }

    public void TakeDamage(int amount)
    {
        // Hits after death are ignored, so each spider adds to the score at most once.
        if (isDead)
        {
            return;
        }

        // Points are added on every hit before death.
        ScoreManager.score += amount;

        currentHealth -= 100;
        Debug.Log("Spider take damage");
        Death();
    }

    void Death()
    {
        isDead = true;
        capsuleCollider.isTrigger = true;
        anim.SetTrigger("die");
        StartSinking();
    }

    public void StartSinking()
    {
        isSinking = true;
        Destroy(gameObject, 2f);
    }

}
