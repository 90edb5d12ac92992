/*
 * A skill that plays its named state, marks the player as using a skill and lets the player turn
 * left or right.
 */
using UnityEngine;

public class IchigoSkill3 : AbstractSkill1
{
     public string name;
    public GameObject skillEffect;
    public Transform skillTransform;
    public override void UseSkill()
    {
        // Returning here skips animation, player state and sound, so a press while another skill
        // runs has no effect.
        if (PlayerController.Instance.isUsingSkill == true)
        {
            return;
        }
        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
        SoundManager.Instance.MakeSkillSound();
    }
    public override void TurnLeft()
    {
        PlayerController.Instance.ChangeDirection("left");
    }
    public override void TurnRight()
    {
        PlayerController.Instance.ChangeDirection("right");
    }
    public void MakeThrowSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
}
