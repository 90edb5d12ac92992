/*
 * Stops other skills, plays the named animation and tells the player controller a skill started.
 */
using UnityEngine;

public class SkillCenterScript : AbstractSkillCenter{
	public string name;
	
	public override void UseSkill(){
		StopOtherSkillThread();
		animator.Play(name);
		PlayerController.Instance.UseSkill();
	}
	
}
