/*
 * LoadTheLevel stores the wanted scene name in StaticVariables._SceneToLoad, then loads
 * LoadingScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {

	public static void LoadTheLevel(string scene)
	{
		StaticVariables._SceneToLoad = scene;
		SceneManager.LoadScene("LoadingScene");
	}
}
