/*
 * Drops one spider per attack point from a helicopter. StartEnemyManager schedules Spawn at
 * spawnTime, twice spawnTime and so on, and each spawn takes the next attack point in order.
 * SetHeliPoints must run before StartEnemyManager.
 */
using UnityEngine;

public class HelicopterEnemyManager : MonoBehaviour
{
    public GameObject spider;

    public Transform hStartPoint, hEndPoint;
    public Transform[] spawnPoints;
    int attackPointCounter;
    public float spawnTime = 4f;

    //Set the helicopter's points in helicopter class! 
    public void SetHeliPoints(HeliPoints heliPoints)
    {
        this.hStartPoint = heliPoints.hStart;
        this.hEndPoint = heliPoints.hEnd;
        this.spawnPoints = heliPoints.attackPoints;
    }

    void Start()
    {
        attackPointCounter=0;
        
    } 

    void Spawn()
    {
        if (Time.timeScale != 0)
        {
            GameObject spiderObj = Instantiate(spider, hStartPoint.position, hStartPoint.rotation);
            SpiderController spiderController = spiderObj.GetComponent<SpiderController>();
            // attackPointCounter advances once per spawn: with three attack points and spawnTime
            // 4, spiders drop at 4, 8 and 12 seconds toward points 0, 1 and 2.
            spiderController.SethPoints(hEndPoint, spawnPoints[attackPointCounter++]);
            spiderController.GoDown();
        }
    }

    public void StartEnemyManager()
    {
        for (int i = 1; i < spawnPoints.Length + 1; i++)
        {
            Invoke("Spawn", spawnTime * i);
        }

    }

    public void StopEnemyManager()
    {
        CancelInvoke("Spawn");
    }
}
