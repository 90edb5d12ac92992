/*
 * Skill1 subclass whose GenDeadBallEffect spawns skillEffect at skillTransform and passes it the
 * player's facing through SetDirection.
 */
using UnityEngine;

public class FrizeaSkill2 : Skill1
{
    public string name;

    public GameObject skillEffect;
    public Transform skillTransform;

    public void GenDeadBallEffect() {
        GameObject effect = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        effect.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
    }
}
