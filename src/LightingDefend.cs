/*
 * Places the preplaced lighting object at skillTransform and activates it, then plays the lighting
 * sound. It is turned 180 degrees about y when the player faces left and reset to zero rotation
 * otherwise.
 */
using UnityEngine;

public class LightingDefend : SkillCenter
{
    public string name;
    public GameObject lighting;
    public Transform skillTransform;
    public SkillCenterButton centerBtn;
    public void SumonLighting(){
        lighting.transform.position=skillTransform.position;
        if(PlayerController.Instance.currentDirection=="left"){
            lighting.transform.rotation=Quaternion.Euler(0,180,0);
        }else{
            lighting.transform.rotation=Quaternion.Euler(0,0,0);
        }
       lighting.SetActive(true);
       SoundManager.Instance.MakeLightingSound();
    }
}
