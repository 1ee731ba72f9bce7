/*
 * Every spawnTime seconds, while not paused and the player is alive, spawns one enemy at the spawn
 * point indexed by SCENE_PART, parents it to that point and adds it to ENEMY_COUNT, which
 * EnemyHealth lowers when an enemy dies.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

    public static int SCENE_PART = 0;
    public static int ENEMY_COUNT;
    public DinasourHealth dinasourHealth;
    public GameObject enemy;                
    public float spawnTime = 3f;
    public Transform[] spawnPoints;

    void Start()
    {
        StartEnemyManager();
        // The count is static and outlives scene loads; resetting it after scheduling works
        // because the first spawn comes spawnTime seconds later.
        ENEMY_COUNT = 0;
    }

    void Spawn()
    {

        // The test is <=, so with a cap of 8 a spawn at a count of 8 brings it to 9.
        if (Time.timeScale != 0 && ENEMY_COUNT <= AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT && dinasourHealth.currentHealth > 0) {
            int spawnPoint = SCENE_PART;

            GameObject temp = Instantiate(enemy, spawnPoints[spawnPoint].position, spawnPoints[spawnPoint].rotation);
            temp.transform.SetParent(spawnPoints[spawnPoint]);

            ENEMY_COUNT++;
        }
    }

    public void StartEnemyManager()
    {
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }

    public void StopEnemyManager()
    {
        CancelInvoke("Spawn");
    }
}
