/*
 * Runs a combo blast. StartMutiBlast opens a window of skillTime seconds in which taps steer the
 * player, GenSmallBlast spawns each blast at skillTransform, and the coroutine then closes the
 * window and plays FinishCombo.
 */
using UnityEngine;
using System.Collections;

public class VegetaComboBlast : SkillCenter {
	public GameObject smallBlast;
	
	public Transform skillTransform;
	
	public float skillTime;
	
	public bool isUsingSkill;
	
	void Update(){
		if (isUsingSkill){
			if(Input.GetMouseButtonDown(0)){
				// On a 1080 by 1920 screen, a tap at (700, 500) is above 1920/5 = 384 and right of
				// 540, so the player faces right; a tap exactly at x = 540 changes nothing.
				if (Input.mousePosition.y > Screen.height/5 && GameStateManager.Instance().gameState != GameState.Paused){	
					if (Input.mousePosition.x > Screen.width/2)
						PlayerController.Instance.ChangeDirection("right");
					if (Input.mousePosition.x < Screen.width/2)
						PlayerController.Instance.ChangeDirection("left");
				}
			}
		}
	}
	
	public void GenSmallBlast(){
		Instantiate(smallBlast, skillTransform.position, skillTransform.rotation);
		SoundManager.Instance.MakeSmallBlastSound();
	}
	
	public void StartMutiBlast(){
		isUsingSkill = true;
		StartCoroutine("FinishSkillComboBlast");
		SoundManager.Instance.MakeSkillSound();
	}
	
	public IEnumerator FinishSkillComboBlast(){
		yield return new WaitForSeconds(skillTime);
		isUsingSkill = false;
		animator.Play("FinishCombo");
	}
}
