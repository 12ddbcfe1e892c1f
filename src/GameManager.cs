/*
 * Lazily created singleton holding the current GameState; SetGameState stores it, then raises
 * OnStateChange for listeners.
 */
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Protected so outside code goes through Instance.
    /// </summary>
    protected GameManager() { }

    private static GameManager _instance = null;

    public event OnStateChangeHandler OnStateChange;

    public GameState gameState { get; private set; }

    public static GameManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new GameManager();
            }

            return _instance;
        }
    }

    public void SetGameState(GameState gameState)
    {
        this.gameState = gameState;
       
        if(OnStateChange != null)
            OnStateChange();
    }
}
