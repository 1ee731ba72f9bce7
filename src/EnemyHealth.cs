/*
 * Tracks an enemy's health and its removal. TakeDamage adds the damage to ScoreManager.score, and
 * at zero or below Death marks the enemy dead, plays the die animation, frees its place in
 * EnemyManager.ENEMY_COUNT and starts sinking three seconds later. Sinking moves it down at
 * sinkSpeed per second until it is destroyed two seconds after sinking begins. The isDead flag
 * keeps one enemy from lowering the count twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    public int startingHealth = 100;         
    public int currentHealth;                    
    public float sinkSpeed = 2.5f;               
    Animator anim;                                    
    CapsuleCollider capsuleCollider;                  
    bool isDead;                                      
    bool isSinking;               

    void Awake ()
    {
        anim = GetComponentInChildren <Animator> ();
        capsuleCollider = GetComponent <CapsuleCollider> ();
        currentHealth = startingHealth;
    }


    void Start()
    {
        currentHealth = startingHealth;
    }

    void Update ()
    {
        if(isSinking)
        {
            transform.Translate (-Vector3.up * sinkSpeed * Time.deltaTime);
        }
    }


    public void TakeDamage (int amount)
    {
        if(isDead)
            return;

        // Score rises by the damage dealt; hits on a dying enemy add none.
        ScoreManager.score += amount;
        
        // With 100 health and 30-point hits, health goes 70, 40, 10, then -20, and Death runs on
        // the fourth hit; the score gains the full 120.
        currentHealth -= amount;
            
        if(currentHealth <= 0)
        {
            Death ();
        }
    }


    void Death ()
    {
        isDead = true;
        
        // As a trigger the body no longer physically blocks other colliders while it lies dead.
        capsuleCollider.isTrigger = true;

        anim.SetTrigger ("die");

		EnemyManager.ENEMY_COUNT--;

        Invoke("StartSinking", 3f);
    }


    public void StartSinking ()
    {
        // A barrel sinks a living enemy without Death, so its place under the limit is freed here.
        if (!isDead)
        {
            isDead = true;
            EnemyManager.ENEMY_COUNT--;
        }

        isSinking = true;
        
        Destroy (gameObject, 2f);
    }
}
