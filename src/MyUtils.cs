/*
 * Handles two global hotkeys each frame: R reloads the current scene, and Escape steps the game
 * through pause, resume or quit, depending on the state held by GameController's state manager.
 */
using UnityEngine;

public class MyUtils : MonoBehaviour {

	public MyUtils(){

	}

    void Update()
    {
        // Restart hotkey
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Reloading the scene that is open now restarts the whole game scene from scratch.
            Application.LoadLevel(Application.loadedLevel);
        }

        // Pause hotkey

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            // Only Playing, Paused and GameOver react to Escape; any other state, such as MainMenu
            // or Continue, is ignored.
            switch (GameController.Instance.GSM.gameState)
            {
                case GameState.Playing:
                    GameController.Instance.Pause();
                    break;
                case GameState.Paused:
                    GameController.Instance.Resume();
                    break;
                case GameState.GameOver:
                    GameController.Instance.Quit();
                    break;
            }
        }
    }
}
