/*
 * Moves the preplaced fire ball object to pointRight's position and rotation and activates it; the
 * same object is reused.
 */
using UnityEngine;

public class NejiPushSkill : Skill1
{
    public GameObject fireBallObject;
    public Transform pointRight;
    public void GenSkillEffect()
    {
        fireBallObject.transform.position=pointRight.position;
        fireBallObject.transform.rotation=pointRight.rotation;
        fireBallObject.SetActive(true);
    }
}
