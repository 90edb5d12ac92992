/*
 * Runs the centre skill. UseSkill disables its button, marks the player as using a skill and plays
 * the skillName animation. AutoReturnIdleAfterSkillCenter refreshes the button and lets the player
 * take input and be hit again.
 */
using UnityEngine;

public class SkillCenter : MonoBehaviour
{
    public static SkillCenter instance;

    protected Animator animator;

    public float delayToReturnIdle;

    public string skillName;

    private Animation mAnimation;

    public void Awake()
    {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void UseSkill()
    {
        // Calls made while layer 0 is already in the skillName state are ignored, so repeated
        // presses do not restart the skill.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName(skillName)) return;
        SkillCenterButton.instance.DisableButtonWhenUseSkill();
        PlayerController.Instance.UseSkill();
        animator.Play(skillName);
    }

    public virtual void AutoReturnIdleAfterSkillCenter()
    {
        SkillCenterButton.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        // Makes the player able to take hits again; Die in PlayerControler2 returns early while
        // canGetHit is false.
        PlayerController.Instance.canGetHit = true;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
    }
}
