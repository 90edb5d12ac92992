/*
 * Links the left and right throw buttons so that one throw fills, disables and resets both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ThrowButtonsControl : AbstractButtonSkill {
    public ThrowButton[] throwButtons;
    public static ThrowButtonsControl instance;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Declared without override, so a call through an AbstractButtonSkill reference runs the
    /// base's empty Refresh.
    /// </summary>
    public void Refresh()
    {
        throwButtons[0].Refresh();
        throwButtons[1].Refresh();
    }
    /// <summary>
    /// throwButtons needs at least two entries. ThrowButton's Update does not read the pause flag,
    /// so both cooldowns restart on the next frame.
    /// </summary>
    public void Throw()
    {
        throwButtons[0].foreGround.fillAmount = 1;
        throwButtons[0].isRunningCoolDown = false;
        throwButtons[0].canUseSkill = false;
        throwButtons[0].coolTime = throwButtons[0].coolTimeMax;
        throwButtons[1].foreGround.fillAmount = 1;
        throwButtons[1].isRunningCoolDown = false;
        throwButtons[1].canUseSkill = false;
        throwButtons[1].coolTime = throwButtons[1].coolTimeMax;
    }
}
