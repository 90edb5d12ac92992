/*
 * Keeps the last-awoken BoxPointLeft in a static instance field.
 */
using UnityEngine;

public class BoxPointLeft : MonoBehaviour {
	public static BoxPointLeft instance;

	void Awake(){
		instance = this;
	}
}
