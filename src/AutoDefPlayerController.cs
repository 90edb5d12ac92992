/*
 * Changes how the player takes a hit. When the center skill is ready, a random roll can fire that
 * skill instead of losing health. Otherwise health drops, and at zero the player is knocked back,
 * skill coroutines stop and the game-over coroutine starts.
 */
using UnityEngine;

public class AutoDefPlayerController : PlayerController {
    /// <summary>
    /// Chance from 0 to 1 that a hit fires the center skill instead. With 0.3, about 30% of hits
    /// taken while the skill is ready trigger it.
    /// </summary>
    public float percentUseSpecialSkill;

    public override void Die(string directionOfAttack)
    {
        if (!canGetHit)
        {
            return;
        }
        // This roll happens before the isDie check below.
        if (SkillCenterButton.instance.canUseSkill && Random.value<percentUseSpecialSkill)
        {
            SkillCenterButton.instance.UseSkill();
            return;
        }
        float xForce = 220;
        float yForce = 300;
        if (isDie)
        {
            return;
        }
        currentHealth--;
        UpdateHealthBar();
        SpecialEffectsHelper.Instance.GenRandomEffect(gameObject);
        if (currentHealth > 0) { 
            BlinkScript.instance.BlinkWhenGetHit();
        }
        else {
            isDie = true;
            // Stops this player's and SkillCenter's coroutines so no skill keeps running after
            // death.
            StopAllCoroutines();
            SkillCenter.instance.StopAllCoroutines();
            if (directionOfAttack == "right") {
                ChangeDirection("right");
                animator.Play("Dying");
                // A hit coming from the right pushes the body left and up: x -220, y 300. A hit
                // from the left pushes it right.
                rig2D.AddForce(new Vector2(-xForce, yForce));
            }else
            {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(xForce, yForce));
            }
            // Started on GameController, so StopAllCoroutines on the player above does not cancel
            // it.
            GameController.Instance.StartCoroutine("GameOver");
        }
    }
}
