/*
 * Every spawnTime seconds, places a tank at a random spawn point, parented to it, unless paused,
 * the player is dead or five tanks exist. TankMovement lowers the count as each tank expires.
 */
using UnityEngine;

public class TankSpawnManager : MonoBehaviour
{
    public DinasourHealth dinasourHealth;
    public static int TANKS_COUNT=0;
    public GameObject tank;
    public Transform[] spawnPoints;
    public float spawnTime = 3f;

    void Start()
    {
        StartEnemyManager();
        TANKS_COUNT = 0;
    }

    void Spawn()
    {
        // TANKS_COUNT > 4 allows at most five tanks at once.
        if (Time.timeScale == 0 || TANKS_COUNT > 4 || dinasourHealth.currentHealth <= 0)
        {
            return;
        }
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);
        GameObject tankObj = Instantiate(tank, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
        tankObj.transform.SetParent(spawnPoints[spawnPointIndex]);
        TANKS_COUNT++;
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
