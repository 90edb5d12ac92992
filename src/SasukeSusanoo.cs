/*
 * Places the preplaced susanoo object at the left or right point by the player's facing and
 * activates it. It is turned 180 degrees about y for left, and any other facing is treated as
 * right.
 */
using UnityEngine;

public class SasukeSusanoo : Skill1
{
	public string name;
	public GameObject susanoo;
    public Transform pointLeft;
    public Transform pointRight;

	public void Gensusanoo(){
	  if(PlayerController.Instance.currentDirection=="left"){
			susanoo.transform.position=pointLeft.position;
			susanoo.transform.rotation=Quaternion.Euler(0,180,0);
		}else{
			susanoo.transform.position=pointRight.position;
			susanoo.transform.rotation=Quaternion.Euler(0,0,0);
		}
	   susanoo.SetActive(true);
	}
}
