/*
 * Does the same work as Skill1 for a second skill slot: it turns the player, marks the skill as
 * used, plays skillName or its "Super" version, and then returns the player to idle. It differs
 * from Skill1 in the order of steps, since here the player turns before PlayerController.UseSkill
 * runs. IchigoDashSkill and SkillFastMove build on this class and call its Awake from their own.
 */
using UnityEngine;

public class Skill2 : MonoBehaviour
{
    public static Skill2 instance;

    protected Animator animator;

    public float delayToReturnIdle;

    public string skillName;

    public void Awake()
    {
        // The last Skill2 or subclass to run Awake owns instance.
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
        TurnLeft();
        PlayerController.Instance.UseSkill();

        var name = skillName;
        if (PlayerController.Instance.isInSuperState) name += "Super";
        animator.Play(name);
    }

    public void UseSkillRight()
    {
        TurnRight();
        PlayerController.Instance.UseSkill();

        var name = skillName;
        if (PlayerController.Instance.isInSuperState) name += "Super";
        animator.Play(name);
    }

    public void AutoReturnIdleAfterSkill2()
    {
        // Releases the skill lock, schedules the return to idle after delayToReturnIdle, and
        // refreshes the second row of skill buttons.
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
        Skill2ButtonsControl.instance.Refresh();
    }
}
