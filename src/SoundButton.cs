/*
 * Syncs a Toggle with SoundManager: at start it shows the stored sound setting, and when clicked
 * it turns sound on or off to match the toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SoundButton : MonoBehaviour {

    public bool isOn = false;
    public Sprite[] states;
    Image img;
	// Use this for initialization
	void Start () {
        // Read from SoundManager at start, so the toggle reflects the current setting.
        isOn = SoundManager.Instance.isSoundEnable;
        if (!isOn)
        {
            this.GetComponent<Toggle>().isOn = false;
        }
	}
	
	public void Click(){
        // The switch sound plays before the change, so it is heard even when sound is being turned
        // off.
        SoundManager.Instance.MakeSwitchSound();
        // Reads the toggle's state as it is when Click runs and applies that state to
        // SoundManager.
        if (this.GetComponent<Toggle>().isOn)
        {
            SoundManager.Instance.TurnOnSound();
        }
        else {
            SoundManager.Instance.TurnOffSound();
        }
    }
}
