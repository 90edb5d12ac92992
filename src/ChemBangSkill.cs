/*
 * A basic skill that stops other skill routines, plays the state named by name and lets the player
 * turn. GenSkillEffect plays a sword sound and spawns a new copy of skillEffect at
 * skillTransform's position and rotation.
 */
using UnityEngine;

public class ChemBangSkill : AbstractSkill1
{
    public string name;
    public GameObject skillEffect;
    public Transform skillTransform;
    public override void UseSkill()
    {
        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
    }
    public override void TurnLeft()
    {
        PlayerController.Instance.ChangeDirection("left");
    }
    public override void TurnRight()
    {
        PlayerController.Instance.ChangeDirection("right");
    }
    public void GenSkillEffect()
    {
        SoundManager.Instance.MakeSwordSound();
        Instantiate(skillEffect, skillTransform.position, skillTransform.rotation);
    }
}
