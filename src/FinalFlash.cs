/*
 * Starts the beam skill. UseSkill plays the named player animation unless a skill is already
 * running, and GenSkillEffect places the kame object at the point on the player's facing side and
 * switches it on.
 */
using UnityEngine;

public class FinalFlash : AbstractSkill1 {
	public string name;
	public GameObject kame;
	
	public Transform pointLeft;
	public Transform pointRight;
	
	public override void UseSkill(){
		if (PlayerController.Instance.isUsingSkill)
			return;
			
		StopOtherSkillThread();
		animator.Play(name);
		PlayerController.Instance.UseSkill();
	}
	
	public override void TurnLeft(){
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight(){
		PlayerController.Instance.ChangeDirection("right");
	}
	
	public void GenSkillEffect(){
		if (PlayerController.Instance.currentDirection == "left"){
			kame.transform.position = pointLeft.position;
			// A 180 degree turn about y mirrors the beam so it extends to the left.
			kame.transform.rotation = Quaternion.Euler(0,180,0);
		} else {
			kame.transform.position = pointRight.position;
			kame.transform.rotation = Quaternion.Euler(0,0,0);
		}
			
		kame.SetActive(true);
	}
	
	public void MakeLightingSound(){
		SoundManager.Instance.MakeLightingSound();
	}
	
	public void MakeKameSound(){
		SoundManager.Instance.MakeKameSound();
	}
}
