/*
 * Moves a helicopter through a one-way state cycle. Once StartFlying is called, it flies to its
 * destination and starts its enemy manager once. It then waits 40 seconds, backs away along its
 * forward axis and is destroyed 60 seconds later. Leaving decrements the manager's count for its
 * terrain, so HelicopterManager can spawn a replacement. Frames with a zero time scale do nothing.
 */
using UnityEngine;

public class HelicopterController : MonoBehaviour
{
    public Transform destinationPoint;
    public enum HelicopterState
    {
        INIT, FLYING, AT_DESTINATION, WAITING, GOING_AWAY
    };

    HelicopterState helicopterState;
    HelicopterEnemyManager helicopterEnemyManager;
    bool isWaiting;
    public float speed = 50f;
    float distance = 0.5f;
    int createdOnTerrain;

    void Awake()
    {
        helicopterState = HelicopterState.INIT;
        helicopterEnemyManager = GetComponent<HelicopterEnemyManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (helicopterState.Equals(HelicopterState.FLYING))
        {
            if (Vector3.Distance(transform.position, destinationPoint.position) > distance)
            {
                transform.position = Vector3.MoveTowards(transform.position, destinationPoint.position, speed * Time.deltaTime);
            }
            else
            {
                helicopterState = HelicopterState.AT_DESTINATION;
            }
        }

        // These are separate ifs rather than else-ifs, so arriving, starting the spider spawns and
        // entering WAITING can all happen in the same frame.
        if (helicopterState.Equals(HelicopterState.AT_DESTINATION))
        {
            helicopterEnemyManager.StartEnemyManager();
            helicopterState = HelicopterState.WAITING;
        }

        // isWaiting stops the 40-second GoAway from being scheduled again on every later WAITING
        // frame.
        if (helicopterState == HelicopterState.WAITING && !isWaiting)
        {
            isWaiting = true;
            Invoke("GoAway", 40f);
        }

        if (helicopterState == HelicopterState.GOING_AWAY)
        {
            transform.position -= transform.forward * 80f * Time.deltaTime;
        }

    }

    public void SetDestinationPoint(Transform destinationPointValue)
    {
        this.destinationPoint = destinationPointValue;
    }

    public void SetCreatedOnTerrain(int terrainNo)
    {
        createdOnTerrain = terrainNo;
    }

    public void StartFlying()
    {
        helicopterState = HelicopterState.FLYING;
    }

    //make the helicopter fly away
    private void GoAway()
    {
        helicopterState = HelicopterState.GOING_AWAY;
        HelicopterManager.DecriseHeliCountOnTerrain(createdOnTerrain);
        Invoke("DestroyHelicopter", 60f);
    }

    private void DestroyHelicopter()
    {
        Destroy(this.gameObject);
    }

}
