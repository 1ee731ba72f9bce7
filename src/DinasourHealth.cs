using UnityEngine;

public class DinasourHealth : MonoBehaviour
{
    public int startingHealth = 100;
    public int currentHealth;

    void Awake()
    {
        currentHealth = startingHealth;
    }

    public void TakeDamage(int amount)
    {
        currentHealth -= amount;
    }

    // Puts back a saved health, as GameManager does after QuitAndSaveGame.
    public void SetCurrentHealthByAidPack(int health)
    {
        currentHealth = health;
    }
}
