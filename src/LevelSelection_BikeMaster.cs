using UnityEngine;

public class LevelSelection_BikeMaster : MonoBehaviour {

	// Levels are counted from 1.
	public static int SelectedLevel = 1;
}
