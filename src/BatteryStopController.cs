/*
 * When the Player enters this trigger, calls CancelGunFire on every GunController beneath the
 * object tagged Guns.
 */
using UnityEngine;

public class BatteryStopController : MonoBehaviour {
    
    private GameObject guns;
    private GunController[] gunComponents;
    
    void Awake()
    {
        guns = GameObject.FindGameObjectWithTag("Guns");
        // Collected once in Awake, so guns added under that object later are not reached.
        gunComponents = guns.GetComponentsInChildren<GunController>();
    }
    


    void OnTriggerEnter(Collider collider)
    {
            if (collider.gameObject.CompareTag("Player"))
            {
                foreach (GunController gunController in gunComponents)
                {
                    gunController.CancelGunFire();
                }
            }

    }
}
