/*
 * Copies the level prefab picked by SelectedLevel, counted from 1, under this object; level 3
 * takes levels[2].
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour {

	public GameObject[] levels;

	public void instantiateLevels()
	{
		Instantiate(levels[LevelSelection_BikeMaster.SelectedLevel - 1], transform);
	}
}
