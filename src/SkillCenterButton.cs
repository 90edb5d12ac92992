/*
 * Button for the center skill. It counts down its cooldown like the side buttons, and once the
 * checks pass it hands the press to SkillCenter.instance. Locking is done separately by
 * DisableButtonWhenUseSkill. Counter's OnDisable calls Refresh to restart the countdown, and
 * AutoDefPlayerController can press the button through instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SkillCenterButton : AbstractButtonSkill {
    public Image foreGround;
    public bool canUseSkill = false;
    public static SkillCenterButton instance;
    public bool isActive = true;
    public bool isRunningCoolDown = true;
    // Use this for initialization
    void Start()
    {
        // Set in Start, so it is null before this button has started.
        instance = this;
        coolTime = coolTimeMax;
        foreGround.fillAmount = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isRunningCoolDown) { 
            if (coolTime > 0)
            {
                coolTime -= Time.deltaTime;
                // With coolTimeMax 10 and 2.5 seconds left, the fill is 0.25.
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
    public void UseSkill()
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
        // Pressing does not lock the button; the lock happens only when DisableButtonWhenUseSkill
        // is called.
        SkillCenter.instance.UseSkill();
    }
    

    /// <summary>
    /// Locks the button with a full overlay and pauses the countdown at coolTimeMax until Refresh
    /// is called.
    /// </summary>
    public void DisableButtonWhenUseSkill()
    {
        isRunningCoolDown = false;
        foreGround.fillAmount = 1;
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
        // Negative, so Update skips the countdown and the button stays ready.
        coolTime = -1;
    }
}
