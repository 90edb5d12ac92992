/*
 * Right-only skill-1 button with its own static instance. It counts down exactly like the
 * two-sided buttons. A press that passes the checks turns AbstractSkill1 right and fires it, then
 * asks Skill1ButtonsControl to lock the paired buttons and restarts its own countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Skill1ButtonRight : AbstractButtonSkill {
    public Image foreGround;
    public bool canUseSkill=false;
    /// <summary>
    /// Set in Start, so it is null for any script that reads it earlier.
    /// </summary>
    public static Skill1ButtonRight instance;
    public bool isActive = true;
    public bool isRunningCoolDown = true;
    // Use this for initialization
    void Start()
    {
        coolTime = coolTimeMax;
        foreGround.fillAmount = 1.0f;
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (isRunningCoolDown) { 
            if (coolTime > 0)
            {
                coolTime -= Time.deltaTime;
                // With coolTimeMax 2 and 1 second left, the fill is 0.5.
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

    public void UseSKill()
    {
        // A dead player is ignored silently. A button that is not ready, or a skill already in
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
        // The turn comes before UseSkill so that the skill fires facing right.
        AbstractSkill1.instance.TurnRight();
        AbstractSkill1.instance.UseSkill();
        Skill1ButtonsControl.instance.UseSkill();
        canUseSkill = false;
        coolTime = coolTimeMax;
    }

    public override void Refresh()
    {
        isRunningCoolDown = true;
    }
    public override void BuffMana()
    {
        foreGround.GetComponent<Image>().fillAmount = 0;
        canUseSkill = true;
        // A negative coolTime stops Update from counting down, so the button stays usable.
        coolTime = -1;
    }
}
