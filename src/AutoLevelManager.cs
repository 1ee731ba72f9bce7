/*
 * Raises the shared enemy cap, MAX_DINASOUR_ENEMY_LIMIT, at a fixed interval according to the
 * player's current health, and EnemyManager checks that cap before each spawn. Start resets the
 * cap to 8 and schedules one repeating adjuster by levelDifficulty: at difficulty 1
 * AdjustEnemyLimits runs every 100 seconds, otherwise AdjustEnemyLimits2 runs every 40 seconds
 * with a health multiplier that starts at levelDifficulty and grows. Each raise multiplies the cap
 * left by the previous one.
 */
using UnityEngine;

public class AutoLevelManager : MonoBehaviour {

    public static int MAX_DINASOUR_ENEMY_LIMIT = 8;

	public DinasourHealth dinasourHealth;

	// Use this for initialization
	void Start () {
		// The cap is static, so it keeps its value across scene loads and has to be reset here.
		MAX_DINASOUR_ENEMY_LIMIT = 8;
        count = 1;
        if (levelDifficulty == 1)
        {
            InvokeRepeating("AdjustEnemyLimits", 100, 100);
        }
        else
        {
            count = levelDifficulty;
            InvokeRepeating("AdjustEnemyLimits2", 40, 40);

        }
    }

    private int count = 1;
    private int turnCount = 4;
    public int levelDifficulty = 1;
	
    void AdjustEnemyLimits()
    {
        // At this difficulty count stays 1, so this is plain health: 120 falls in the over-100
        // band and turns a cap of 8 into 40, while 50 or less leaves the cap as it is.
        float health = dinasourHealth.currentHealth * count;
        if(health > 300)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 7;
        } else if(health > 200)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 6;
        }
        else if (health > 100)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 5;
        }
        else if (health > 80)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 4;
        }
        else if (health > 50)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 3;
        }
    }

    void AdjustEnemyLimits2()
    {
        float health = dinasourHealth.currentHealth * count;

        if (health > 300)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 5;
        }
        else if (health > 200)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 4;
        }
        else if (health > 100)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 3;
        }
        else if (health > 80)
        {
            MAX_DINASOUR_ENEMY_LIMIT *= 2;
        }
        else if (health > 50)
        {
            // The cast drops the fraction, so a cap of 9 becomes 13.
            MAX_DINASOUR_ENEMY_LIMIT = (int)(MAX_DINASOUR_ENEMY_LIMIT * 1.5f);
        }

        // Every fourth call adds 2 to the multiplier: from difficulty 2, calls one to four use 2,
        // calls five to eight use 4, then 6.
        turnCount--;
        if(turnCount <= 0)
        {
            turnCount = 4;
            count = count + 2;
        }
    }
}
