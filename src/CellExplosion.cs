/*
 * Skill center whose steps show and hide cellAsura, enable explosionObject and set the player's
 * isDie flag. While Dissappear holds isDie true, dashes, idle returns and hits on the player are
 * all skipped, until Appear clears it.
 */
using UnityEngine;

public class CellExplosion : SkillCenter
{
    public bool isExplosion;
    public GameObject explosionObject;
    public GameObject cellAsura;

    public void ChangeToExplosion() {
        animator.Play("Explosion");
    }

    public void ShowAsura() {
        cellAsura.SetActive(true);
    }

    public void HideAsura() {
        cellAsura.SetActive(false);
    }

    //Animation handle
    public void Dissappear() {
        PlayerController.Instance.isDie = true;
    }

    public void StartExplosion() {
        explosionObject.SetActive(true);
    }

    public void Appear() {
        PlayerController.Instance.isDie = false;
    }

}
