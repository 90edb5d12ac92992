/*
 * Sends taps to GameService: when connected, it submits the score and then opens the leaderboard;
 * otherwise it starts a manual connect. It also opens the game's social page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class LeaderBoardButton : MonoBehaviour {
    public static LeaderBoardButton instance;
	// Use this for initialization
	void Start () {
        // Assigned in Start, so scripts that read instance during Awake see null.
        instance = this;
	}
	
	public void Click() {
        if (GameService.Instance.HasConnected())
        {
            GameService.Instance.SubmitScore();
            GameService.Instance.ShowLeaderBoard();
        }
        else {
            // This branch only connects; the leaderboard is not shown on this tap.
            GameService.Instance.ManualConnect();
        }
    }
    public  void FaceBook() {
        SoundManager.Instance.MakeClickSound();
        Application.OpenURL ("https://www.facebook.com/example-game-page/");
    }
}
