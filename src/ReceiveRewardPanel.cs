/*
 * Reward confirmation panel whose two buttons each play a click and hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReceiveRewardPanel : MonoBehaviour {

	public int rewardValue;

	public void GetReward(){
		SoundManager.Instance.MakeClickSound ();
		gameObject.SetActive (false);

	}
	public void Hide(){
		SoundManager.Instance.MakeClickSound ();
		gameObject.SetActive (false);
	}

}
