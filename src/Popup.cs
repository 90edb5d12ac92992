/*
 * Registers itself as the static instance in Start; Show has an empty body.
 */
using UnityEngine.UI;
using UnityEngine;

public class Popup : MonoBehaviour {
	public static Popup instance;
	void Start(){
		instance = this;
	}
	public void Show(){

	
	}
}
