/// <summary>
/// The game's lifecycle phases: ready, running, paused and over.
/// </summary>
public enum GameState {

	GameReady,
	GameRunning,
	GamePaused,
	GameOver
}
