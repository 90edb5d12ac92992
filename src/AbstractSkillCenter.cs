/*
 * Base for the central skill; UseSkill does nothing unless overridden.
 * AutoReturnIdleAfterSkillCenter refreshes the center button, frees the player's input and cancels
 * its pending idle return, then plays Idle on this Animator after delayToReturnIdle.
 * StopOtherSkillThread halts coroutines on all three skill slots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AbstractSkillCenter : MonoBehaviour
{
    public static AbstractSkillCenter instance;
    protected Animator animator;
    public float delayToReturnIdle;

    public void Awake() {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void UseSkill() { }

    public IEnumerator AutoReturnIdleAfterSkillCenter() {
        SkillCenterButton.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.StopAutoReturnThread();
        yield return new WaitForSeconds(delayToReturnIdle);
        animator.Play("Idle");
    }

    public void StopOtherSkillThread() {
        AbstractSkill1.instance.StopAllCoroutines();
        AbstractSkill2.instance.StopAllCoroutines();
        AbstractSkill3.instance.StopAllCoroutines();
    }
}
