/*
 * A component with no members; the controller's fail panel is shown through its GameObject.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {
}
