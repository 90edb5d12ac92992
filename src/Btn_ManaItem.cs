/*
 * Spends one mana item. If there is stock, it resets the cooldown and calls BuffMana on each
 * listed skill button. With no stock left, it only plays a click.
 */
using UnityEngine;

public class Btn_ManaItem : MonoBehaviour {
	public GameObject[] buttons;
	public ManaItem manaItem;
	// Use this for initialization
	void Start () {
		manaItem = PlayerController.Instance.GetComponent<ManaItem>();
	}
	
	public void Use(){

		if (manaItem.CanUseMana ()) {
			manaItem.UseItem ();

			foreach (GameObject btn in buttons) {
				btn.GetComponent<AbstractButtonSkill>().coolTime = -1;
				btn.GetComponent<AbstractButtonSkill>().BuffMana ();
			}
		} else {
			SoundManager.Instance.MakeClickSound ();
		}

	}
}
