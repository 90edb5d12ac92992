/*
 * Plays a skill animation on the player's side, and after it returns the player to idle and
 * refreshes the skill buttons. UseSkillLeft and UseSkillRight call PlayerController.UseSkill
 * first, then turn the player. Then they play skillName, or skillName with "Super" appended while
 * the player is in the super state. AutoReturnIdleAfterSkill1 releases the player's skill lock and
 * schedules the return to idle.
 */
using UnityEngine;

public class Skill1 : MonoBehaviour
{
    public static Skill1 instance;

    protected Animator animator;

    public float delayToReturnIdle;

    public string skillName;

    public void Awake()
    {
        // A single static reference: whichever Skill1 runs Awake last is the one instance points
        // to.
        instance = this;
        animator = GetComponent<Animator>();
    }

    public void TurnLeft()
    {
        PlayerController.Instance.ChangeDirection("left");
    }

    public void TurnRight()
    {
        PlayerController.Instance.ChangeDirection("right");

    }

    public void UseSkillLeft()
    {
        PlayerController.Instance.UseSkill();
        TurnLeft();
        var name = skillName;
        // The Animator must have a state named skillName + "Super" for the super version to play.
        if (PlayerController.Instance.isInSuperState) name += "Super";

        animator.Play(name);
    }

    public void UseSkillRight()
    {
        PlayerController.Instance.UseSkill();
        TurnRight();
        var name = skillName;
        if (PlayerController.Instance.isInSuperState) name += "Super";

        animator.Play(name);
    }

    public void AutoReturnIdleAfterSkill1()
    {
        // Clearing isUsingSkill here is what lets the player take input again after the skill.
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
        Skill1ButtonsControl.instance.Refresh();
    }

    public void RefreshSkill1Btn()
    {
        Skill1ButtonsControl.instance.Refresh();
    }

}
