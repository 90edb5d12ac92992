/*
 * A skill that plays its named state without first stopping other skill routines. Animation-called
 * methods show the preplaced effect at skillTransform with a lighting sound, and turn hit immunity
 * on and off.
 */
using UnityEngine;

public class LuffySkill3 : AbstractSkill3
{
    public string name;
    public GameObject effect;
    public Transform skillTransform;
    public void SumonEffect(){
        effect.transform.position=skillTransform.position;
       effect.SetActive(true);
       SoundManager.Instance.MakeLightingSound();
    }
    public override void UseSkill()
    {
        PlayerController.Instance.UseSkill();
        animator.Play(name);
    }
    /// <summary>
    /// SetBatTu and SetNormal work as a pair. Until SetNormal runs, the player cannot be hit.
    /// </summary>
    public void SetBatTu()
    {
        PlayerController.Instance.canGetHit = false;
    }
    public void SetNormal()
    {
        PlayerController.Instance.canGetHit = true;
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
