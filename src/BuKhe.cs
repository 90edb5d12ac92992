/*
 * Third-slot skill that refuses to start while the player is busy. Otherwise it calls
 * StopOtherSkillThread, plays the state held in its own name field (which hides the inherited
 * GameObject name) and puts the player into skill mode. GenBuKheSkillEffect spawns skillEffect at
 * skillTransform, sends it the player's facing through SetDirection and plays a blast sound.
 */
using UnityEngine;

public class BuKhe : AbstractSkill3
{
    public string name;

    public GameObject skillEffect;
    public Transform skillTransform;

    public override void UseSkill() {
        if (PlayerController.Instance.isUsingSkill) {
            return;
        }

        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
    }

    public override void TurnLeft() {
        PlayerController.Instance.ChangeDirection("left");
    }

    public override void TurnRight() {
        PlayerController.Instance.ChangeDirection("right");
    }

    public void GenBuKheSkillEffect() {
        GameObject effect = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        effect.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
        //Sound
        SoundManager.Instance.MakeBlastSound();
    }

    public void MakeBlastSound() {
        SoundManager.Instance.MakeBlastSound();
    }
}
