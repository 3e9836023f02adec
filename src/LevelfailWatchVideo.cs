/*
 * A component with no members; the controller keeps one as watchVideoRef.
 */
using UnityEngine;

public class LevelfailWatchVideo : MonoBehaviour {
}
