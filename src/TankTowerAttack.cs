/*
 * Every spawnTime seconds, if not paused and the player is closer than fireDistance, spawns a ball
 * 6 units above this tower with the tower's current rotation.
 */
using UnityEngine;

public class TankTowerAttack : MonoBehaviour
{
    public GameObject ball;
    public float spawnTime = 5f;
    Vector3 positionVector3;
    public float fireDistance = 60f;
    Transform player;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Start()
    {
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }

    void Spawn()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        // Range is checked only at each tick, so a player who enters range can wait up to
        // spawnTime seconds for a shot.
        float distance = Vector3.Distance(transform.position, player.position);
        if (distance < fireDistance)
        {
            positionVector3 = new Vector3(transform.position.x, transform.position.y + 6, transform.position.z);
            Instantiate(ball, positionVector3, transform.rotation);
        }
    }

    public void CancelGunFire() {
        CancelInvoke("Spawn");
    }

}
