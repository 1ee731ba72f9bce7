/*
 * Every spawnTime seconds, places one barrel at a randomly chosen spawn point unless the game is
 * paused, and destroys it duration seconds later; StopEnemyManager cancels the schedule.
 */
using UnityEngine;

public class BarrelSpawner : MonoBehaviour {

    public static int SCENE_PART = 0;

    public GameObject barrel;
    public Transform[] spawnPoints;
    public float spawnTime = 6f;
    public float duration = 7f;

    void Start()
    {
        StartEnemyManager();
    }

    void SpawnBarrel()
    {
        if (Time.timeScale != 0)
        {


            // The integer overload excludes the upper bound, so the index runs from 0 to Length -
            // 1.
            int spawnPointIndex = Random.Range(0, spawnPoints.Length);

            Object temp = Instantiate(barrel, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
            Destroy(temp, duration);

        }
    }

    public void StartEnemyManager()
    {
        InvokeRepeating("SpawnBarrel",spawnTime, spawnTime);
    }

    public void StopEnemyManager()
    {
        CancelInvoke("SpawnBarrel");
    }
}
