using UnityEngine;

public delegate void OnStateChangeHandler();

public class GameStateManager
{

	public event OnStateChangeHandler OnStateChange;

	public GameState gameState { get; private set; }

	public GameState lastGameState { get; private set; }

	protected GameStateManager()
	{
		
	}

	static GameStateManager _instance = null; 
    public static GameStateManager Instance ()		//creat an instance
    {    
		if (_instance == null)
        {
			_instance = new GameStateManager();		//used to reatrct class have only one instance
        }
      	return _instance;
    }

	public void SetGameState(GameState newGameState)
	{
		lastGameState = gameState;
		gameState = newGameState;

		if (OnStateChange != null)
		{
			OnStateChange.Invoke();        // Call the methode of gamecontroller class
		}
	}

	
}
