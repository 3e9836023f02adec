/// <summary>
/// Game state values; GamePlay, the only one, is what the level test expects after start.
/// </summary>
public enum InGameState {
	GamePlay
}
