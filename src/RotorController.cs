/*
 * Spins this object 15 degrees about its local y axis each frame.
 */
using UnityEngine;

public class RotorController : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0, 15f, 0);
    }
}
