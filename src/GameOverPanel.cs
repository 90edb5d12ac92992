/*
 * Shows the current and best score each time the game-over panel is enabled. It also offers
 * replay, rating on the store page and quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour {
	public Text txtScore;
	public Text txtHiScore;
	public GameObject leaderBoardBtn;
	void OnEnable(){
		txtScore.text = DataScript.Instance.GetScore ()+"";
		txtHiScore.text = DataScript.Instance.GetHiScore () + "";

	}
	public void Replay(){
		// Time.timeScale is global and survives a scene reload, so it is set back to 1 before the
		// current scene is loaded again.
		Time.timeScale = 1f;
		GameController.Instance.AddCoinWhenReplay ();

        Application.LoadLevel (Application.loadedLevel);


    }
	public void Share(){
		SoundManager.Instance.MakeClickSound ();
	}
	public void Rate(){
		SoundManager.Instance.MakeClickSound ();
		string url = "https://play.google.com/store/apps/details?id=" + AdmobManager.Instance.appPackage;
		Application.OpenURL (url);
	}
	public static void Quit(){
		SoundManager.Instance.MakeClickSound ();
		GameController.Instance.Quit();
	}

}
