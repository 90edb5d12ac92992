/*
 * Grows a three-part beam each frame. The middle segment is stretched and moved so its back edge
 * stays fixed, the end piece is pushed out by the same growth, and a ray along the beam kills any
 * enemy it crosses. Awake records the starting widths and positions, OnEnable re-reads the
 * positions each time the beam is switched on, and Hide resets the size and positions before the
 * next use.
 */
using UnityEngine;

public class KameScript : MonoBehaviour {
	public Transform kameStart;
	public Transform kameMiddle;
	public Transform kameEnd;
	
	public float currentKameSize;
	public float midWidth;
	public float originalMidWidth;
	public float scale;
	
	private RaycastHit2D[] hits;
	
	public float startMidx;
	public float currentBoxSize;
	public float startKameEndPosX;
	
	public Transform rayOrigion;
	public float rayLength;
	
	public float speed = 0.1f;
	
	void Awake(){
		midWidth = kameMiddle.GetComponent<BoxCollider2D>().bounds.size.x;
		originalMidWidth = midWidth;
		currentKameSize = midWidth;
		startKameEndPosX = kameEnd.transform.position.x;
		kameStart.transform.localRotation = Quaternion.identity;
		kameEnd.transform.localRotation = Quaternion.identity;
		startMidx = kameMiddle.transform.position.x;
	}
	
	void OnEnable(){
		startKameEndPosX = kameEnd.transform.position.x;
		startMidx = kameMiddle.transform.position.x;
	}
	
	void Update () {
		// Growth is per frame scaled by timeScale, not by deltaTime, so the beam stops growing
		// while time is frozen.
		currentKameSize = currentKameSize + speed*Time.timeScale;
		kameMiddle.localScale = new Vector3(currentKameSize/midWidth, kameMiddle.localScale.y, kameMiddle.localScale.z);
		
		currentBoxSize = kameMiddle.GetComponent<BoxCollider2D>().bounds.size.x;
		
		// Facing right with an original width of 2 and a collider now 4 wide, distance is (4 - 2)
		// / 2 = 1, so the middle's centre moves 1 unit forward and its back edge stays put; facing
		// left, the division by -2 moves it the other way.
		float distance = (currentBoxSize - originalMidWidth)/(2*GetIntDirection());
		kameMiddle.transform.position = new Vector2(startMidx + distance, kameMiddle.transform.position.y);
		
		float offset = kameMiddle.GetComponent<BoxCollider2D>().bounds.size.x - originalMidWidth;
		kameEnd.transform.position = new Vector2(startKameEndPosX + offset*GetIntDirection(), kameEnd.transform.position.y);
		
		hits = 	Physics2D.RaycastAll(rayOrigion.position, GetDirection(), rayLength);

		Debug.DrawRay(rayOrigion.position, GetDirection() * rayLength, Color.red);
		
		foreach(RaycastHit2D hit in hits){
			if (hit.collider.tag == "Enemy"){
				
				SoundManager.Instance.MakeRandomHitSound();
				SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);
				hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			}
		}
	}
	
	public Vector2 GetDirection(){
		if (kameStart.rotation.y == 0)
			return Vector2.right;
			
		return -Vector2.right;
	}
	
	public void Hide(){
		gameObject.SetActive(false);
		currentKameSize = originalMidWidth;
		kameMiddle.localScale = Vector2.one;
		kameMiddle.transform.position = new Vector3(startMidx, kameMiddle.transform.position.y);
		kameEnd.transform.localRotation = Quaternion.identity;
		kameEnd.transform.position = new Vector2(startKameEndPosX, kameEnd.transform.position.y);
	}
	
	public void ChangeDirection(string direction){
		if (direction == "left"){
			gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		}
		if (direction == "right"){
			 gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
		}
	}
	
	public int GetIntDirection(){
		if (Mathf.Abs(transform.rotation.eulerAngles.y) < 1f)
			return 1;
		
		return -1;
	}
}
