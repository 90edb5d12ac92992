/*
 * First-slot skill that refuses to start while the player is busy. Otherwise it stops the second
 * slot's and skill center's coroutines, plays the state held in its own name field (which hides
 * the inherited GameObject name) and puts the player into skill mode. GenErioSkillEffect spawns
 * skillEffect at skillTransform and passes it the player's facing.
 */
using UnityEngine;

public class FrizeaSkill1 : AbstractSkill1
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

    public void GenErioSkillEffect() {
        GameObject effect = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        effect.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
    }

    public void MakeBlastSound() {
        SoundManager.Instance.MakeBlastSound();
    }
}
