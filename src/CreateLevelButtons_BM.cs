using UnityEngine;

public class CreateLevelButtons_BM : MonoBehaviour {

	// 30 levels, the length of GameController's score arrays.
	public static int totalLevelsInGame = 30;
	public static int totalLevelsInGameW1 = 30;
	public static int totalLevelsInGameW2 = 30;
}
