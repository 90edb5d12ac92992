/*
 * Moves one of two preplaced ice objects to its anchor transform and activates it, each through
 * its own method. Each method also plays a sword sound, and both are gated by a random roll.
 */
using UnityEngine;

public class IceSwordBonusScript : MonoBehaviour
{
    public  GameObject iceObject1;
    public  GameObject iceObject2;
    public Transform iceObject1Transform;
    public  Transform iceObject2Transform;
    /// <summary>
    /// Random.value lies between 0 and 1, so the default of 1 shows the object on nearly every
    /// call. A value of 0.3 shows it about three times in ten, and 0 never shows it.
    /// </summary>
    public  float percentBonus=1;
    public void ShowGameObject1(){
        if(Random.value<percentBonus){
            SoundManager.Instance.MakeSwordSound();
            iceObject1.transform.position=iceObject1Transform.position;
            iceObject1.transform.rotation=iceObject1Transform.rotation;
            iceObject1.SetActive(true);
        
        }
    }
    public void ShowGameObject2(){
        if(Random.value<percentBonus){
            SoundManager.Instance.MakeSwordSound();
            iceObject2.transform.position=iceObject2Transform.position;
            iceObject2.transform.rotation=iceObject2Transform.rotation;
            iceObject2.SetActive(true);
        }
    }
}
