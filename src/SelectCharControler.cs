/*
 * Holds character sprites, buttons and an icon, and sets the static currentCharId to 1 at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCharControler : MonoBehaviour {
	public Sprite[] chars;
	public Button[] buttons;
	public Image charIcon;

	public static int currentCharId ;

	// Use this for initialization
	void Start () {
		currentCharId = 1;
	}

}
