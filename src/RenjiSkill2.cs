/*
 * A skill that plays its named state with a skill sound. ShowWeapon places the preplaced weapon at
 * the left or right point by the player's facing, activates it and tells it that facing.
 */
using UnityEngine;

public class RenjiSkill2 : AbstractSkill3
{
    public string name;
    public Transform pointLeft;
    public Transform pointRight;
    public GameObject weapon;
    public override void UseSkill()
    {
        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
        SoundManager.Instance.MakeSkillSound();
    }
    public void ShowWeapon()
    {
        // Any facing other than "left" takes the right branch, using pointRight and zero rotation.
        if (PlayerController.Instance.currentDirection == "left")
        {
            weapon.transform.position = pointLeft.position;
            weapon.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            weapon.transform.position = pointRight.position;
            weapon.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        weapon.SetActive(true);
        // SendMessage needs a SetDirection method on one of the weapon's components, as
        // SkillObject has. The weapon is activated first because messages are not delivered to
        // inactive objects.
        weapon.SendMessage("SetDirection",PlayerController.Instance.currentDirection);
    }

    public override void TurnLeft()
    {
        PlayerController.Instance.ChangeDirection("left");
    }

    public override void TurnRight()
    {
        PlayerController.Instance.ChangeDirection("right");
    }
}
