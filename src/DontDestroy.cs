/*
 * Keeps this object alive across scene loads by marking it once in Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad (this.gameObject);
	}
}
