/*
 * Skill-1 button for one side. While its countdown runs, the overlay fill drops from 1 to 0 over
 * coolTimeMax seconds, and then the skill becomes usable. A press that passes the checks fires
 * Skill1 in that direction. It then tells Skill1ButtonsControl to lock both sides, and their
 * countdowns stay paused until Refresh is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Skill1Button : AbstractButtonSkill {
    public Image foreGround;
    public bool canUseSkill=false;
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
        if (isRunningCoolDown) { 
            // With coolTimeMax 2, after 0.5 seconds the fill is 0.75. When coolTime reaches 0 or
            // below, the skill unlocks and this block stops running.
            if (coolTime > 0)
            {
                coolTime -= Time.deltaTime;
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
        // A dead player gets no sound. A skill that is still cooling down or already running plays
        // the click sound instead.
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
        Skill1.instance.UseSkillLeft();
        Skill1ButtonsControl.instance.UseSkill();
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
        Skill1.instance.UseSkillRight();
        Skill1ButtonsControl.instance.UseSkill();
    }

    public override void Refresh()
    {
        // Resumes from the coolTime that is left; it does not reset it.
        isRunningCoolDown = true;
    }
    public override void BuffMana()
    {
        // foreGround is already an Image, so this clears the overlay itself.
        foreGround.GetComponent<Image>().fillAmount = 0;
        canUseSkill = true;
        // A negative value keeps Update's countdown from running, so the button stays ready.
        coolTime = -1;
    }
}
