/*
 * Moves forward along its local x axis at speed units per second each frame, and can play the push
 * skill sound from animation.
 */
using UnityEngine;

public class PushCharkaObject : SkillObjectDontDestroy
{
    public  float speed = 5;
	
	void Update () 
	{
		transform.Translate(new Vector2(speed * Time.deltaTime,0));
	}
	public void MakeNejiPushSkillSound(){
		SoundManager.Instance.MakeNejiPushSkillSound();
	}
}
