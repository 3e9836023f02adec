/*
 * Awake stores the latest woken instance in Instance; Bike is assigned from outside.
 */
using UnityEngine;

public class BikeUpgrade : MonoBehaviour {

	public static BikeUpgrade Instance;
	public GameObject Bike;

	void Awake()
	{
		Instance = this;
	}
}
