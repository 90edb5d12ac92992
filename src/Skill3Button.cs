/*
 * Skill-3 button for one side. A press that passes the checks turns AbstractSkill3 toward that
 * side and fires it, then Skill3ButtonsControl locks both sides and pauses their countdowns until
 * Refresh is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Skill3Button : AbstractButtonSkill {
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
        if (isRunningCoolDown && coolTime > 0)
        {
            coolTime -= Time.deltaTime;
            // With coolTimeMax 4 and 1 second left, the fill is 0.25.
            float percent = coolTime / coolTimeMax;
            if (foreGround != null) {
                foreGround.fillAmount = percent;
            }
            if (coolTime <= 0) {
                canUseSkill = true;
            }
        }   
    }
    public void UseSkillLeft()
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
        if (PlayerController.Instance.isUsingSkill) {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        // The direction is set before UseSkill, so the skill fires toward the side that was
        // pressed.
        AbstractSkill3.instance.TurnLeft();
        AbstractSkill3.instance.UseSkill();
        Skill3ButtonsControl.instance.UseSkill();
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
        AbstractSkill3.instance.TurnRight();
        AbstractSkill3.instance.UseSkill();
        Skill3ButtonsControl.instance.UseSkill();
    }
    public override void Refresh()
    {
        isRunningCoolDown = true;
    }
    public override void BuffMana()
    {
        foreGround.GetComponent<Image>().fillAmount = 0;
        canUseSkill = true;
        // A negative coolTime skips the countdown, so the skill stays usable until the next use.
        coolTime = -1;
    }
}
