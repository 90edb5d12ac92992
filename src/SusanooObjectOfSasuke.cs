/*
 * Spawns a new arrow at skillTransform, passes it the player's facing through SendMessage and
 * plays the miss sound. The scale and sprite reset on disable comes from SkillObjectDontDestroy.
 */
using UnityEngine;

public class SusanooObjectOfSasuke : SkillObjectDontDestroy
{
	public GameObject arrow;
    public Transform skillTransform;
	public void GenArrow(){
		GameObject arrowObject = Instantiate(arrow, skillTransform.position, skillTransform.rotation) as GameObject;
        // The arrow prefab needs a component with a SetDirection method, such as SkillObject, to
        // receive the facing string.
        arrowObject.SendMessage("SetDirection",PlayerController.Instance.currentDirection);
		SoundManager.Instance.MakeMissSound();
	}
}
