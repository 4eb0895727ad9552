/*
 * Exposes a destination transform that other code can read.
 */
using UnityEngine;

public class TeleportSystemSc : MonoBehaviour

{

    public Transform destinationPoint;

}
