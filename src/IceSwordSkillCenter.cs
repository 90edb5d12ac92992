/*
 * Starts the center skill by playing the skill sound, stopping other skill routines and playing
 * the state named by name. Its two sound helpers play the lighting clip and, for wind, the miss
 * clip.
 */
using UnityEngine;

public class IceSwordSkillCenter : SkillCenterScript
{
    public override void UseSkill()
    {
        SoundManager.Instance.MakeSkillSound();
        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
    }
    public void MakeLightingSound()
    {
        SoundManager.Instance.MakeLightingSound();
    }
    public void MakeWindSound(){
        SoundManager.Instance.MakeMissSound();
    }
   
}
