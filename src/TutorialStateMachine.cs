/*
 * Runs a first-run menu tutorial gated by the persistent "firstTime" flag. Next steps through the
 * welcome, character change and unlock hints. Step 3, or an early unlock click, shows the play
 * hint, restores the menu buttons, clears the flag and saves the current character id. Next,
 * UnlockBtnClick and ChangeCharacter return at once once the tutorial is done.
 */
using UnityEngine;
using UnityEngine.UI;


public class TutorialStateMachine : MonoBehaviour {
	public static TutorialStateMachine instance;
   
	public GameObject buttonGroup;

	public GameObject welcomePanel;
	public GameObject howToChangeCharacterGroup;
	public GameObject howToChangeCharacterLeftArrow;
	public GameObject howToUnlockGroup;
	public GameObject howToPlayGroup;
	public GameObject dailyRewardBtn;
	public bool isFirstimePlay;
	public int currentStep = 1;
	public int MAX_NUM_PRESS = 4;
	public int numPressLeftRightBtn;


	// Use this for initialization
	void Awake () {
		instance = this;
		if (!PlayerPrefs.HasKey ("firstTime")) {
			PlayerPrefs.SetInt ("firstTime", 1);
			PlayerPrefs.Save ();
		}
		// Read only once here, so clearing "firstTime" in PlayerPrefs affects this instance only
		// where isFirstimePlay is also set to false.
		isFirstimePlay = PlayerPrefs.GetInt ("firstTime") == 1 ? true : false;

	}
	
	public void ShowWelcomePanel (){
		welcomePanel.SetActive (true);
		buttonGroup.SetActive (false);
		dailyRewardBtn.SetActive (false);

	}
	/// <summary>
	/// Step 3 does not set isFirstimePlay to false, so later calls still increment currentStep,
	/// which from 4 onward matches no case.
	/// </summary>
	public void Next () {
		
		if (!isFirstimePlay) {
			return;
		}	
		switch (currentStep) {
		case 1:
			welcomePanel.SetActive (false);
			howToChangeCharacterGroup.SetActive (true);

			break;
		case 2:
			howToChangeCharacterLeftArrow.SetActive(false);
			howToUnlockGroup.SetActive(true);
			break;
		case 3:
			Debug.Log ("ShowPanel tutorial");
			howToUnlockGroup.SetActive(false);
			howToChangeCharacterGroup.SetActive (false);
			howToPlayGroup.SetActive (true);
			buttonGroup.SetActive(true);
			PlayerPrefs.SetInt("firstTime",0);
			PlayerPrefs.Save ();
			CharacterSystem.instance.SaveCurrentId();
			break;
	

		}
		currentStep++;
	}
	public void UnlockBtnClick(){
		if (!isFirstimePlay) {
			return;
		}
		howToUnlockGroup.SetActive (false);
		howToChangeCharacterGroup.SetActive (false);
		howToPlayGroup.SetActive (true);
		buttonGroup.SetActive(true);
		PlayerPrefs.SetInt("firstTime",0);
		PlayerPrefs.Save ();
		// Unlike step 3, this path also clears isFirstimePlay, so every later tutorial call
		// returns early.
		isFirstimePlay = false;
		CharacterSystem.instance.SaveCurrentId();
	}
	public void ChangeCharacter(){
		if (!isFirstimePlay) {
			return;
		}
		numPressLeftRightBtn++;
		// With MAX_NUM_PRESS 4, only the fourth press advances a step; later presses never match
		// again.
		if (numPressLeftRightBtn==MAX_NUM_PRESS){
			Next ();

		}
	}
	public void FinishTutorial(){
		howToPlayGroup.SetActive (false);
	}


}
