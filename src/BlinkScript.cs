using UnityEngine;
using System.Collections;

public class BlinkScript : MonoBehaviour {
	public static BlinkScript instance;
	private PlayerController playerController;

	void Awake(){
		instance = this;
		playerController = GetComponent<PlayerController>();
	}

	//blink on its own, so the fighter's StopAllCoroutines does not cut it short
	public void BlinkWhenGetHit(){
		StartCoroutine(playerController.BlinkOut());
	}

	public void EnableSprite(){
		playerController.sprite.enabled = true;
	}
}
