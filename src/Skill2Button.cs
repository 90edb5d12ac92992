/*
 * Skill-2 button for one side. While its countdown runs, the overlay drains from 1 to 0 over
 * coolTimeMax seconds, and then the skill unlocks. A press that passes the checks fires Skill2 in
 * that direction, and Skill2ButtonsControl locks both sides until Refresh restarts their
 * countdowns. The tutorial unlocks one of these buttons directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Skill2Button : AbstractButtonSkill {
    public Image foreGround;
    public bool canUseSkill = false;
    public bool isActive = true;
    public bool isRunningCoolDown = true;
    // Use this for initialization
    void Start()
    {
        coolTime = coolTimeMax;
        foreGround.fillAmount = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused by Skill2ButtonsControl, the button stays full and locked.
        if (isRunningCoolDown) { 
            if (coolTime > 0)
            {

                coolTime -= Time.deltaTime;
                // Remaining time as a fraction: 1.5 of 2 seconds left gives a fill of 0.75.
                float percent = coolTime / coolTimeMax;
                if (foreGround != null)
                {
                    foreGround.fillAmount = percent;
                }
                if (coolTime <= 0)
                {
                    canUseSkill = true;
                }
            }
        }
    }

    public void UseSkillLeft()
    {
        // The checks run in order: death returns silently; not ready, or another skill already in
        // use, plays the click sound.
        if (PlayerController.Instance.isDie)
        {
            return;
        }
        if (!canUseSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        if (PlayerController.Instance.isUsingSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        Skill2.instance.UseSkillLeft();
        Skill2ButtonsControl.instance.UseSkill();
    }
    public void UseSKillRight()
    {
        if (PlayerController.Instance.isDie)
        {
            return;
        }
        if (!canUseSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        if (PlayerController.Instance.isUsingSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        Skill2.instance.UseSkillRight();
        Skill2ButtonsControl.instance.UseSkill();
    }
    public override void Refresh()
    {
        // Continues from the coolTime already set; Skill2ButtonsControl sets it to the full value
        // before pausing.
        isRunningCoolDown = true;
    }
    public override void BuffMana()
    {
        foreGround.GetComponent<Image>().fillAmount = 0;
        canUseSkill = true;
        // Negative, so the countdown block in Update is skipped and the skill stays ready.
        coolTime = -1;
    }
}
