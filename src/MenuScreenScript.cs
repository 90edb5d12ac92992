/*
 * Handles start-screen actions. It starts the game if the selected character can be played, and
 * shows the leaderboard or asks the game service to connect. It also opens the store page, shows
 * or hides the network popup, and can wipe saved preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuScreenScript :MonoBehaviour {
	public GameObject stateNetwordPopup ;
	public static MenuScreenScript instance;

	void Start(){
		instance = this;
	}
	public void StartGame () {
		if(CharacterSystem.instance.CanPlay()){
			Application.LoadLevel(1);
			DataScript.Instance.SetCurrentId(CharacterSystem.currentId);
			SoundManager.Instance.MakeUnlockSound ();
		} else {
			SoundManager.Instance.MakeClickSound ();
		}

	}

	public void ShowLeaderBoard(){
		// When connected, the score is submitted before the board is shown. When not connected, it
		// only requests a connection.
		if (GameService.Instance.HasConnected ()) {
			GameService.Instance.SubmitScore ();
			GameService.Instance.ShowLeaderBoard ();
		} else {
			GameService.Instance.ManualConnect();
		}
	}
	public void Rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tapgame");
	}
	public void HideStateNetworkPopup(){
		stateNetwordPopup.SetActive (false);
	}
	public void ShowStateNetworkPopup(){
		stateNetwordPopup.SetActive (true);
	}

	public void ResetData(){
		// Removes every PlayerPrefs key, including daily reward and tutorial state. Those scripts
		// recreate their defaults in Awake the next time they load.
		PlayerPrefs.DeleteAll();
	}

}
