/*
 * An empty component; the example puts it on MowerSteering.
 */
using UnityEngine;

public class cabSteering :MonoBehaviour{
}
