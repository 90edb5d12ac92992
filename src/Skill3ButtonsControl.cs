/*
 * Links the left and right skill-3 buttons so that one use resets both to full cooldown.
 */
using UnityEngine;

/// <summary>
/// Although it extends AbstractButtonSkill, it never uses the inherited coolTime fields.
/// </summary>
public class Skill3ButtonsControl : AbstractButtonSkill {
    public Skill3Button[] skillButtons;
    public static Skill3ButtonsControl instance;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Declared without override, so it hides AbstractButtonSkill.Refresh: a call made through an
    /// AbstractButtonSkill reference runs the base's empty method instead.
    /// </summary>
    public void Refresh()
    {
        skillButtons[0].Refresh();
        skillButtons[1].Refresh();
    }
    /// <summary>
    /// Both buttons are filled, disabled, paused and given a full coolTime, so both countdowns
    /// restart from the top when Refresh is called.
    /// </summary>
    public void UseSkill()
    {
        skillButtons[0].foreGround.fillAmount = 1;
        skillButtons[0].isRunningCoolDown = false;
        skillButtons[0].canUseSkill = false;
        skillButtons[0].coolTime = skillButtons[0].coolTimeMax;
        skillButtons[1].foreGround.fillAmount = 1;
        skillButtons[1].isRunningCoolDown = false;
        skillButtons[1].canUseSkill = false;
        skillButtons[1].coolTime = skillButtons[1].coolTimeMax;
    }
}
