/*
 * Turns its Toggle off at start when isOn is false. Click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MusicButton : MonoBehaviour {

    public bool isOn = false;
    public Sprite[] states;
    Image img;
    // Use this for initialization
    void Start() {
        // isOn comes from the inspector, not from SoundManager.
        if (!isOn)
        {
            this.GetComponent<Toggle>().isOn = false;
        }
    }

    public void Click(){
        
    }
}
