/*
 * Drops the Player 5 units when it enters this trigger and lifts it 5 units when it leaves, so one
 * entry and one exit together leave its height unchanged. The moves set the transform directly;
 * Start and Update do nothing.
 */
using UnityEngine;

public class SeaTrgiggerController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            Transform dinasourTransform = collider.gameObject.transform;
            // Only y changes; x and z are copied so the player keeps its place on the ground
            // plane.
            Vector3 newPos = new Vector3(dinasourTransform.position.x, dinasourTransform.position.y - 5f, dinasourTransform.position.z);
            dinasourTransform.position = newPos;

        } 
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            Transform dinasourTransform = collider.gameObject.transform;
            Vector3 newPos = new Vector3(dinasourTransform.position.x, dinasourTransform.position.y + 5f, dinasourTransform.position.z);
            dinasourTransform.position = newPos;

        }
    }


}
