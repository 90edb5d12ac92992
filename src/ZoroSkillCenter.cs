/*
 * Lifts the body with an upward force, holds it in place by making it kinematic, then releases it
 * to fall.
 */
using UnityEngine;

public class ZoroSkillCenter : SkillCenter {
	public float yForce;
	
	public void Jump(){
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0, yForce));
	}
	
	public void StopInAir(){
		GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	public void FallDown(){
		GetComponent<Rigidbody2D>().isKinematic = false;
	}
}
