/*
 * Groups the transforms one helicopter route reads: destination, spider start and end, attack
 * points.
 */
using UnityEngine;

public class HeliPoints : MonoBehaviour
{
    public Transform destinationPoint;
    public Transform hEnd;
    public Transform hStart;
    public Transform[] attackPoints;
}
