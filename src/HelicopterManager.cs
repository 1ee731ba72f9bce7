/*
 * Keeps at most one helicopter on each of two terrains, using the first two HeliPoints components
 * on this object: index 0 serves terrain 2 and index 1 serves terrain 1. The counts are static, so
 * HelicopterController can decrement them when a helicopter flies away. Update then spawns a
 * replacement on a later frame.
 */
using UnityEngine;

public class HelicopterManager : MonoBehaviour
{
    HeliPoints[] helicopterPoints;
    public static int helicopterCountOnTerrain1 = 0, helicopterCountOnTerrain2 = 0;
    public GameObject helicopterPrefab;

    void Awake()
    {
        helicopterPoints = GetComponents<HeliPoints>();
    }

    void Start()
    {
        helicopterCountOnTerrain1 = 0; helicopterCountOnTerrain2 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 0)
        {

            // At most one helicopter is created per frame, and terrain 2 is refilled first.
            if (helicopterCountOnTerrain2 < 1)
            {
                CreateHelicopter(helicopterPoints[0], 2);
                helicopterCountOnTerrain2++;
            }
            else if (helicopterCountOnTerrain1 < 1)
            {
                CreateHelicopter(helicopterPoints[1], 1);
                helicopterCountOnTerrain1++;
            }

        }
    }

    //creating helicopter and sending to start fly
    private void CreateHelicopter(HeliPoints heliPoints, int terrainNo)
    {
        //creating helicopter in visible area
        Vector3 heliPos = new Vector3(heliPoints.destinationPoint.position.x,
                                             heliPoints.destinationPoint.position.y,
                                              heliPoints.destinationPoint.position.z + 600);
        // The helicopter appears 600 units along world z from its destination, is parented to that
        // point and flies in from there.
        GameObject helicopter = Instantiate(helicopterPrefab, heliPos, heliPoints.destinationPoint.rotation);
        helicopter.transform.SetParent(heliPoints.destinationPoint);

        //assigning destination
        HelicopterController heliController = helicopter.GetComponent<HelicopterController>();
        HelicopterEnemyManager heliEnemyManager = helicopter.GetComponent<HelicopterEnemyManager>();
        heliEnemyManager.SetHeliPoints(heliPoints);
        heliController.SetDestinationPoint(heliPoints.destinationPoint);
        heliController.SetCreatedOnTerrain(terrainNo);
        heliController.StartFlying();

    }

    /// <summary>
    /// Any terrain number other than 2 counts as terrain 1.
    /// </summary>
    public static void DecriseHeliCountOnTerrain(int terrainNo)
    {
        if (terrainNo == 2)
        {
            helicopterCountOnTerrain2--;
        }
        else
        {
            helicopterCountOnTerrain1--;
        }
    }
}
