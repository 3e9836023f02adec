using UnityEngine;

public class LevelComplte_BikeMaster : MonoBehaviour {

	/// <summary>
	/// Invoked by GameController.levelCompleted: shows this panel and the level summary.
	/// </summary>
	public void Open()
	{
		gameObject.SetActive(true);
		GameController.Instance.SendMessage("DisplaySummary");
	}
}
