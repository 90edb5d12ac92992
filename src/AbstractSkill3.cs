/*
 * Base for the third skill slot, whose subclasses such as BuKhe supply UseSkill and turning.
 * AutoReturnIdleAfterSkill3 frees the player's input, has the player return to idle after
 * delayToReturnIdle and refreshes this slot's buttons.
 */
using UnityEngine;

public class AbstractSkill3 : MonoBehaviour
{
    public static AbstractSkill3 instance;
    protected Animator animator;
    public float delayToReturnIdle;

    public void Awake() {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void TurnLeft() { }

    public virtual void TurnRight() { }

    public virtual void UseSkill() { }

    public void AutoReturnIdleAfterSkill3() {
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
        Skill3ButtonsControl.instance.Refresh();
    }

    public void StopOtherSkillThread() {
    }

    //Animation handle
    public void RefreshSkill3Btn() {
        Skill3ButtonsControl.instance.Refresh();
    }
}
