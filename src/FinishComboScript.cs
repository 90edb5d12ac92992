/*
 * Spawns skillEffect at skillTransform and passes the player's current facing to it through a
 * SetDirection message.
 */
using UnityEngine;

public class FinishComboScript : MonoBehaviour
{
    public GameObject skillEffect;
    public Transform skillTransform;

    public void GenFinishComboSkillEffect() {
        GameObject effect = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        effect.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
    }
}
