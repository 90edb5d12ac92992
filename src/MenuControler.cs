/*
 * Handles main menu navigation between the main, settings, shop and buy-coin panels, and toggles
 * an exit confirmation on Escape. canExit is false while settings or the shop is open, so Escape
 * does nothing there. isExitPanelAppear records whether the exit panel is showing, so a second
 * Escape closes it.
 */
using UnityEngine;

public class MenuControler : MonoBehaviour {

	public GameObject selectCharPanel;
	public GameObject mainPanel;
	public GameObject exitPanel;
	public GameObject shopPanel;
	public GameObject buyCoinPanel;
	public GameObject settingPanel;
	public GameObject welcomePanel;
	private bool isExitPanelAppear = false;
	private bool canExit = true;
	public static MenuControler instance;

	void Awake(){
		instance = this;
	}
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!isExitPanelAppear) {
				if (canExit) {
					SoundManager.Instance.MakeClickSound ();
					exitPanel.SetActive (true);
					isExitPanelAppear = true;
				}
			}else {
				exitPanel.SetActive (false);
				isExitPanelAppear = false;
				SoundManager.Instance.MakeClickSound ();
			}
		}  
	}
	public void OpenSetting(){
		settingPanel.SetActive (true);
		mainPanel.SetActive (false);
		SoundManager.Instance.MakeSwitchSound ();
		canExit = false;
	}
	public void CloseSetting(){
		mainPanel.SetActive (true);
		settingPanel.SetActive (false);
		SoundManager.Instance.MakeSwitchSound ();
		canExit = true;
	}
	public void OpenShop(){
		shopPanel.SetActive (true);
		mainPanel.SetActive (false);
		canExit = false;
		SoundManager.Instance.MakeClickSound ();
	}
	public void CloseShop(){
		shopPanel.SetActive (false);
		mainPanel.SetActive (true);
		canExit = true;
		SoundManager.Instance.MakeClickSound ();
	}
	/// <summary>
	/// These two leave canExit untouched, so it stays false from OpenShop while moving between shop
	/// and buy-coin panels.
	/// </summary>
	public void CloseBuyCoinPanel(){
		SoundManager.Instance.MakeClickSound ();
		buyCoinPanel.SetActive (false);
		shopPanel.SetActive (true);
	}
	public void OpenBuyCoinPanel(){
		SoundManager.Instance.MakeClickSound ();
		shopPanel.SetActive (false);
		buyCoinPanel.SetActive (true);
	}
	public void Quit(){
		Application.Quit ();
	}
	public void CancelQuit(){
		// Resetting isExitPanelAppear keeps the next Escape opening the panel instead of trying to
		// close an already hidden one.
		exitPanel.SetActive (false);
		isExitPanelAppear = false;
		SoundManager.Instance.MakeClickSound ();
	}
	public void ShowWelcomePanel1(){
		welcomePanel.SetActive (true);
	}
}
