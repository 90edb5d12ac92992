/*
 * Links the left and right skill-2 buttons so that one use locks both, and Refresh restarts both
 * countdowns.
 */
using UnityEngine;

public class Skill2ButtonsControl : MonoBehaviour {
    /// <summary>
    /// Only indexes 0 and 1 are used, so at least two entries are required.
    /// </summary>
    public Skill2Button[] skillButtons;
    public static Skill2ButtonsControl instance;
    private void Awake()
    {
        instance = this;
    }

    public void Refresh()
    {
        skillButtons[0].Refresh();
        skillButtons[1].Refresh();
    }
    /// <summary>
    /// Each button is filled, its countdown paused, the skill disabled and coolTime reset, ready
    /// for the next Refresh.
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
