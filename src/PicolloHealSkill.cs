/*
 * Heals the player with a sound and the health item's effect, and can slow game time to 0.2 and
 * restore it to 1.
 */
using UnityEngine;

public class PicolloHealSkill : SkillCenter
{
    public void Heal()
    {
        PlayerController.Instance.IncreaseHealth();
        SoundManager.Instance.MakeHealSound();
        HealthItem.instance.effect.SetActive(true);
    }

    public void PauseTime()
    {
        Time.timeScale = 0.2f;
    }

    public void ResumeTime()
    {
        Time.timeScale = 1f;
    }
}
