/*
 * Manages one play scene by reacting to GameStateManager changes. Game over freezes time, stores
 * the scores, shows ads and may offer the reward button. Pause shows its panel and banner, and
 * Playing restores time. Coins from the run collect in currentCoin and reach DataScript only
 * through Quit or AddCoinWhenReplay.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
	public float delayGameOver;

	public GameObject gameOverPanel;
	public GameObject pausePanel;

	public GameStateManager GSM;
	
	public static GameController Instance;


	public GameObject UICoin;
	
	public int currentCoin;
	
	public GameObject rewardVideoBtn;
	
	public GameObject rewardVideoPanel;

	void Awake()
	{
		Instance = this;

		GSM = GameStateManager.Instance();

		GSM.OnStateChange += ProcessWhenGameStateChange;

		// Setting Playing fires ProcessWhenGameStateChange at once, which sets Time.timeScale back
		// to 1.
		GSM.SetGameState(GameState.Playing);
		
		//init 0
		currentCoin = 0;
		
		// Hides the banner at the start of the run; this needs AdmobManager.Instance to exist.
		AdmobManager.Instance.HideBanner();

	}

	void ProcessWhenGameStateChange()
	{
		Debug.Log("Gamestate change from " + GSM.lastGameState + " to " + GSM.gameState);
		
		GameState lastState = GSM.lastGameState;
		GameState currentState = GSM.gameState;
		
		switch (currentState) {
			case GameState.GameOver:
            	if(gameOverPanel == null)
            	{
            		Debug.Log("Game over panel Null???");
            		break;
            	}
            	
				if(UICoin!=null)
				{
					UICoin.SetActive(false);
				}

				AdmobManager.Instance.ShowBanner();
				AdmobManager.Instance.CheckTimeToShowFullBanner();

				// Order matters: the score is saved and compared with the high score before
				// ResetScore sets it to 0.
				Time.timeScale = 0;
				DataScript.Instance.SaveScore();
				DataScript.Instance.SetHighScore();
				DataScript.Instance.ResetScore();
				gameOverPanel.SetActive(true);

				// The reward button appears only when a video is loaded and the 30-second limit
				// allows it.
				if (AdmobManager.Instance.HasLoadVideo() == true && AdmobManager.Instance.CheckTimeToShowRewardButton())
				{
					rewardVideoBtn.SetActive(true);
				}
				
        	break;
        	
			case GameState.Paused:
            	if(pausePanel == null)
            	{
            		Debug.Log("Pause panel null roi ??");
            		break;
            	}
            	
				pausePanel.SetActive(true);
				AdmobManager.Instance.ShowBanner();
				Time.timeScale = 0;
            	
				break;

			case GameState.Playing:
				Time.timeScale = 1;
            	
				// The panel and banner are hidden only when leaving Paused, so the first Playing
				// set in Awake skips this.
				if (lastState == GameState.Paused)
				{
					if(pausePanel!=null)
						pausePanel.SetActive(false);

					AdmobManager.Instance.HideBanner();
				}
				break;

			case GameState.MainMenu:
				break;

			default:
				break;
		}
	}

	public IEnumerator GameOver()
	{
		// WaitForSeconds uses scaled time, so the delay stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(delayGameOver);
		GSM.SetGameState(GameState.GameOver);
	}

	public void Pause()
	{
		GSM.SetGameState(GameState.Paused);
	}

	public void Resume()
	{
		GSM.SetGameState(GameState.Playing);
	}

	public void Quit()
	{
		// Requests a new rewarded video before leaving if none is ready.
		if(AdmobManager.Instance.rewardBasedVideo.IsLoaded() == false)
		{
			AdmobManager.Instance.RequestRewardBasedVideo();	
		}
		

		// Game over already ran the interstitial check, so it runs here only when quitting from
		// another state.
		if (GSM.gameState != GameState.GameOver)
		{
			//check if it is time to show ads
			AdmobManager.Instance.CheckTimeToShowFullBanner();
		}
		AdmobManager.Instance.ShowBanner();

		DataScript.Instance.AddCoin(currentCoin);
		// Pause and game over set timeScale to 0, so it is set back to 1 before scene 0 loads.
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	
	public void AddCoinWhenKillEnemy(int num)
	{
		// For example, num 3 with mulCoin 2 adds 6 to the run's coins.
		currentCoin += num * DataScript.Instance.mulCoin;
		UI_Coin.instance.UpdateCoin();
	}
	
	//-----REWARD LOGIC
	
	//show reward button when our character dies
	public void RewardVideoBtnClick()
	{
		rewardVideoBtn.SetActive(false);
		rewardVideoPanel.SetActive(true);
	}
	
	public void ClickYes()
	{
		rewardVideoPanel.SetActive(false);
		// The mode is set before showing so that the reward callback doubles currentCoin.
		AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_DOUBLE_COIN;
		AdmobManager.Instance.ShowRewardVideo();
	}
	
	public void ClickNo()
	{
		rewardVideoPanel.SetActive(false);
	}
	
	//when game over, we have [numberOfCoinGame] coin
	public void AddCoinWhenReplay()
	{
		DataScript.Instance.AddCoin(currentCoin);
	}
}
