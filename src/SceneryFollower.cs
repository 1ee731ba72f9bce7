/*
 * Keeps the offset it had from target at start and eases toward target plus that offset, closing
 * smoothing × deltaTime of the gap each frame.
 */
using UnityEngine;

public class SceneryFollower : MonoBehaviour {
    public Transform target;
    public float smoothing = 5f;
    Vector3 offset;

    void Start()
    {
        offset = transform.position - target.position;
    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, target.position + offset, smoothing * Time.deltaTime);
    }
}
