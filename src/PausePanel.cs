/*
 * Pause menu buttons: resume through GameController, or reset the score and then quit.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {

    public void Resume()
    {
		SoundManager.Instance.MakeClickSound ();
        GameController.Instance.Resume();
    }

    public void Quit()
    {
		SoundManager.Instance.MakeClickSound ();
        DataScript.Instance.ResetScore();
        GameController.Instance.Quit();
    }
}
