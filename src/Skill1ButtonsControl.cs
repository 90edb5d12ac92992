/*
 * Links the left and right skill-1 buttons so that using either one locks both and pauses their
 * countdowns. Refresh resumes both countdowns.
 */
using UnityEngine;

public class Skill1ButtonsControl : MonoBehaviour {
    /// <summary>
    /// Must hold at least two buttons. Only entries 0 and 1 are used.
    /// </summary>
    public Skill1Button[] skillButtons;
    public static Skill1ButtonsControl instance;
    private void Awake()
    {
        instance = this;
    }

    public void Refresh() {
        skillButtons[0].Refresh();
        skillButtons[1].Refresh();
    }
    /// <summary>
    /// Each button is filled, paused, made unusable and given a full coolTime, so its countdown
    /// restarts from the top when Refresh is called.
    /// </summary>
    public void UseSkill() {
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
