/*
 * Opens the daily reward scroll panel when a reward is available. Otherwise, or once pressed, it
 * disables its own button and animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardButton : MonoBehaviour {
	public GameObject scrollDailyRewardPanel;
	int rewardValue =100;

	/// <summary>
	/// Relies on DailyRewardController.instance, which that controller assigns in its Awake.
	/// </summary>
	void Start(){
		if (DailyRewardController.instance.CanGetReward ()) {
			GetComponent<Button>().interactable = true;
		} else {
			GetComponent<Button> ().interactable = false;
			GetComponent<Animator> ().enabled = false;
		}
	}
	public void GetReward() {
		scrollDailyRewardPanel.SetActive (true);
		GetComponent<Button> ().interactable = false;
		GetComponent<Animator> ().enabled = false;
		SoundManager.Instance.MakeClickSound ();

	}
}
