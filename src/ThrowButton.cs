/*
 * Throw button for one side. It requires at least one item in DataScript.item, a living player, a
 * finished cooldown and no skill in use. It then turns the player toward its side and throws, and
 * ThrowButtonsControl locks both sides. Its Update does not read isRunningCoolDown, so the
 * countdown runs whenever coolTime is above zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ThrowButton : AbstractButtonSkill {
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
        // With no pause check, the cooldown starts again on the frame after ThrowButtonsControl
        // resets coolTime.
        if (coolTime > 0)
        {
            coolTime -= Time.deltaTime;
            // With coolTimeMax 3 and 1.5 seconds left, the fill is 0.5.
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
    public void ThrowLeft()
    {
        // The item count is checked first, so having no items plays the click sound even when the
        // player is dead.
        if (DataScript.item <= 0)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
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
        // The player turns first so that Throw runs facing left. The item count is not changed
        // here.
        PlayerController.Instance.ChangeDirection("left");
        PlayerController.Instance.Throw();
        ThrowButtonsControl.instance.Throw();
    }
    public void ThrowRight()
    {
        if (DataScript.item <= 0)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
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
        // Turns the player to face right before the throw.
        PlayerController.Instance.ChangeDirection("right");
        PlayerController.Instance.Throw();
        ThrowButtonsControl.instance.Throw();
    }
    public override void Refresh()
    {
        isRunningCoolDown = true;
    }
    public override void BuffMana()
    {
        foreGround.GetComponent<Image>().fillAmount = 0;
        canUseSkill = true;
        // Negative, so the countdown is skipped and throwing stays available.
        coolTime = -1;
    }
}
