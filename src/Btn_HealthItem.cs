/*
 * Forwards a button press to the HealthItem on the player, which it looks up once at start.
 */
using UnityEngine;

public class Btn_HealthItem : MonoBehaviour {
	private HealthItem healthItem;
	// Use this for initialization
	void Start () {
		healthItem = PlayerController.Instance.GetComponent<HealthItem>();
	}
	
	public void Use(){
		healthItem.UseItem ();
	}
}
