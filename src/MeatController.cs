/*
 * A pickup that, when the Player enters its trigger, raises the player's DinasourMovement speed by
 * 2 and disappears; without that component it stays.
 */
using UnityEngine;

public class MeatController : MonoBehaviour
{
    GameObject player;
    DinasourMovement dinasourMovement;

    // Start is called before the first frame update
    void Start()
    {
        transform.Rotate(new Vector3(0, 130, 0));
        player = GameObject.FindGameObjectWithTag("Player");
        dinasourMovement = player.GetComponent<DinasourMovement>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && dinasourMovement != null)
        {
            dinasourMovement.speed += 2f;
            Destroy(this.gameObject);
        }

    }

}
