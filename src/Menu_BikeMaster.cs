/*
 * Static key count and multiplayer flag, which the level tests reset and read.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour {

	public static int keyCollectedNumber = 0;
	public static bool IsMultiPlayer = false;
}
