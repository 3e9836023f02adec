/*
 * Holds the tutorial sprites; the tests expect help image n to be tutImages[n - 1].
 */
using UnityEngine;

public class TutSprite : MonoBehaviour {

	public Sprite[] tutImages;
}
