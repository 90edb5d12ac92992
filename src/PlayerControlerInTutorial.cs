/*
 * Declares an empty Update, so this PlayerController subclass runs no per-frame logic of its own.
 */
using UnityEngine;

public class PlayerControlerInTutorial : PlayerController {

	void Update() {
	
	}
}
