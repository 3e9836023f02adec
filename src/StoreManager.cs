/*
 * Keeps the coin count in player prefs; AddCoins reads the stored count, 0 if unset, and writes
 * back the sum.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

	public static void AddCoins(int amount, bool showAnimation)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalCoinsHave, GetCoins() + amount);
	}

	public static int GetCoins()
	{
		return PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave, 0);
	}
}
