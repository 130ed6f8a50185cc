/*
 * Declares an empty component; HitBody_TerrorL2 looks it up on the hit object.
 */
using UnityEngine;

public class Status_TerrorL2 : MonoBehaviour {
}
