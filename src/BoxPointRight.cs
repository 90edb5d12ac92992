/*
 * Keeps the last-awoken BoxPointRight in a static instance field.
 */
using UnityEngine;

public class BoxPointRight : MonoBehaviour {
	public static BoxPointRight instance;

	void Awake(){
		instance = this;
	}
}
