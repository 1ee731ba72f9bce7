/*
 * Drives a spider dropped by a helicopter through its states. GoDown starts a descent until it is
 * within 1 unit of the end point, then it walks to its attack point. From there it chases the
 * player whenever the player is within attackDistanceLimit. SethPoints must run before GoDown,
 * because both targets come from it. Nothing moves while paused or while either side has no
 * health.
 */
using UnityEngine;

public class SpiderController : MonoBehaviour
{
    public float speed = 30f;
    private float moveSpeed = 20f;
    float distance = 1f;
    public float attackDistanceLimit = 200f;
    public Vector3 attackPointPosition;
    private Vector3 hEndPointPosition;
    Transform player;
    DinasourHealth dinasourHealth;
    SpiderHealth spiderHealth;
    private float rotationSpeed = 10f;

    enum SpiderActionState
    {
        INIT, GOING_DOWN, REACHED_DOWN, REACHED_ATTACK_POINT, ATTACKING
    }

    SpiderActionState spiderState;

    void Awake()
    {
        spiderState = SpiderActionState.INIT;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        dinasourHealth = player.GetComponent<DinasourHealth>();
        spiderHealth = GetComponent<SpiderHealth>();
    }

    void Update()
    {
        if (Time.timeScale != 0)
        {
            if (spiderHealth.currentHealth <= 0 || dinasourHealth.currentHealth <=0)
            {
                Debug.Log("transform destroyed");
                return;
            }
            // The state checks are separate ifs, so one frame can finish a stage and begin the
            // next.
            if (spiderState == SpiderActionState.GOING_DOWN)
            {
                if (Vector3.Distance(transform.position, hEndPointPosition) > distance)
                {
                    // Translate works in local space, so this descends along the spider's own down
                    // axis, which matches world down only while the spider is upright.
                    transform.Translate(-Vector3.up * speed * Time.deltaTime);
                }
                else
                {
                    spiderState = SpiderActionState.REACHED_DOWN;
                }
            }

            if (spiderState == SpiderActionState.REACHED_DOWN)
            {
                if (Vector3.Distance(transform.position, attackPointPosition) > distance)
                {
                    // Walks to the attack point at speed units per second.
                    transform.position = Vector3.MoveTowards(transform.position, attackPointPosition, speed * Time.deltaTime);
                }
                else
                {
                    spiderState = SpiderActionState.REACHED_ATTACK_POINT;
                }
            }

            // A player who leaves attackDistanceLimit halts the chase but the state stays
            // ATTACKING, so the chase resumes when the player returns within range.
            if (spiderState == SpiderActionState.REACHED_ATTACK_POINT || spiderState == SpiderActionState.ATTACKING)
            {
                float distanceToPlayer = Vector3.Distance(transform.position, player.position);
                if (distanceToPlayer <= attackDistanceLimit)
                {
                    spiderState = SpiderActionState.ATTACKING;
                    MoveTowardsPlayer();
                }
            }
        }
    }

    void MoveTowardsPlayer()
    {
        if (spiderHealth.currentHealth > 0 && dinasourHealth.currentHealth > 0)
        {
            Debug.Log("MoveTowardsplayer: " + spiderHealth.currentHealth);
            // A Slerp factor of 10 times delta time turns about a sixth of the way per 60 fps
            // frame, while the spider moves at moveSpeed along its current facing.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
        }
    }

    public void GoDown()
    {
        spiderState = SpiderActionState.GOING_DOWN;
    }

    public void SethPoints(Transform hEnd, Transform aPoint)
    {
        transform.SetParent(hEnd);
        // Vector3 is a struct, so these are fixed copies: moving hEnd later, to which the spider
        // is now parented, does not change the targets.
        hEndPointPosition = new Vector3(hEnd.position.x, hEnd.position.y, hEnd.position.z);
        attackPointPosition = new Vector3(aPoint.position.x, aPoint.position.y, aPoint.position.z);
    }
}
