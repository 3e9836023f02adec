/*
 * Static world index, 0 by default; the unlock tests use 0 to 2.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour {

	public static int selectedWorld = 0;
}
