/*
 * Shows or hides its own GameObject on request; the constructor and OnEnable do nothing.
 */
using UnityEngine;

public class HideShowScript : MonoBehaviour {

	public HideShowScript(){

	}
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {

    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
