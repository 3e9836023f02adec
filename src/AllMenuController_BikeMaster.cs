/*
 * Holds the static startwithPage, 0 until set; gotoEditor is expected to make it 2.
 */
using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour {

	public static int startwithPage = 0;
}
