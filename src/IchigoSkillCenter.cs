/*
 * Moves the preplaced effect object to skillTransform and activates it; the same object is reused
 * on each call.
 */
using UnityEngine;

public class IchigoSkillCenter : SkillCenter
{
    public GameObject effect;
    public Transform skillTransform;
    public void SumonEffect(){
        effect.transform.position=skillTransform.position;
       effect.SetActive(true);
    }
}
