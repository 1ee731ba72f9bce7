/*
 * Fires a copy of ball from this object along its forward axis every spawnTime seconds, after an
 * equal first delay, skipping while paused; each copy is destroyed after duration seconds.
 */
using UnityEngine;

public class GunController : MonoBehaviour
{
    public GameObject ball;
    public float spawnTime = 3f;
    public float speed = 1000;
    public float duration = 3f;

    void Start(){
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }

    void Spawn() {
        if (Time.timeScale != 0)
        {
            GameObject boll = Instantiate(ball, transform.position, transform.rotation);
            boll.GetComponent<Rigidbody>().AddForce(transform.forward * speed);
            Destroy(boll, duration);
        }
    }

    public void CancelGunFire() {
        CancelInvoke("Spawn");
    }

}
