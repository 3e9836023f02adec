/// <summary>
/// Shared static state: the current game state and the scene name that loading.LoadTheLevel stores
/// before opening LoadingScene.
/// </summary>
public class StaticVariables {

	public static InGameState eGameState;
	public static string _SceneToLoad = "";
}
