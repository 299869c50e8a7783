/*
 * An empty component; a vehicle's root carries it, and controlScript.vehicle holds it.
 */
using UnityEngine;

public class DriveScript :MonoBehaviour{
}
