/*
 * Binds a UI toggle to DataScript's random mode. It switches the toggle on at start if the mode is
 * enabled, and each click writes the toggle's new state back.
 */
using UnityEngine;
using UnityEngine.UI;

public class TogleRandomMode : MonoBehaviour {
	public Toggle togle;
	void Start(){
		bool check = DataScript.Instance.IsEnableRandomMode();
		// Only ever turns the toggle on; when the mode is off, the toggle keeps the state set in
		// the scene.
		if (check) {
			togle.isOn = true;
		} 
	}

	public void TogleClick(){
		SoundManager.Instance.MakeSwitchSound ();
		if (!togle.isOn) {
			
			DataScript.Instance.TurnOffRandomMode();
		} else {
			
			DataScript.Instance.TurnOnRandomMode();
		}
	}
}
