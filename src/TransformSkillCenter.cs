/*
 * Extends the centre skill with steps for turning into the super state. It raises the attack buff,
 * shows or hides the counter and lighting effect, and ends the super state through the
 * playerController field. FinishTransform marks a skill use and plays "FinishTransform";
 * RealFinishTransform then ends the super state.
 */
using UnityEngine;

public class TransformSkillCenter : SkillCenter
{
	/// <summary>
	/// Transform, BuffAtk, FinishTransform and RealFinishTransform use this assigned reference,
	/// while DumbReturnIdleAfterSkillCenter goes through PlayerController.Instance.
	/// </summary>
	public PlayerController playerController;
	public GameObject counter;
	public GameObject lightingEffect;
	
    public void Transform()
    {
        playerController.TransformToSuperState();
    }
	public void BuffAtk()
	{
		playerController.BuffAttack();
	}

    /// <summary>
    /// Matches the base AutoReturnIdleAfterSkillCenter, except that it does not refresh
    /// SkillCenterButton.
    /// </summary>
    public void DumbReturnIdleAfterSkillCenter()
    {
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.canGetHit = true;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
    }

    public void ShowCounter()
    {
        counter.SetActive(true);
	}

	public void FinishTransform()
	{
		// Marks the player as busy again before the finishing animation plays, so input stays
		// blocked during it.
		playerController.UseSkill();
		animator.Play("FinishTransform");
	}
	public void RealFinishTransform()
	{
		playerController.FinishSuperState();
    }

	public void ShowLightingEffect()
	{
        lightingEffect.SetActive(true);
	}

    public void HideLightingEffect()
    {
        lightingEffect.SetActive(false);
    }
}
