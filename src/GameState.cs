/// <summary>
/// A game state with a single value, and a parameterless handler type for state changes.
/// </summary>
public enum GameState
{
	Game
}

public delegate void OnStateChangeHandler();
