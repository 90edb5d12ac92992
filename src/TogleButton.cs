/*
 * Button that plays a click and flips between two sprites: states[0] when on, states[1] when off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TogleButton : MonoBehaviour {
    public Sprite[] states;
    Image img;
    public bool isOn=true;
    // Use this for initialization
    void Start()
    {
        // Cached here, so Click depends on Start having run.
        img = GetComponent<Image>();
    }

    public void Click(){
        SoundManager.Instance.MakeClickSound();
        // The sprite is changed only by clicks, so the starting image is whatever the Image
        // already shows.
        isOn = !isOn;
        if (isOn)
        {
            img.sprite = states[0];
        }
        else {
            img.sprite = states[1];
        }
    }
}
