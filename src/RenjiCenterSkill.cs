/*
 * Starts the center skill by stopping other skill routines, playing the state named by name,
 * marking the player as using a skill and playing the skill sound.
 */
using UnityEngine;

public class RenjiCenterSkill : SkillCenterScript
{
    public override void UseSkill()
    {
        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
        SoundManager.Instance.MakeSkillSound();
    }
}
