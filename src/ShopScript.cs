/*
 * Runs the shop screen. Each frame it reads the max health level from DataScript, shows it out of
 * 6, scales a black overlay bar and refreshes the upgrade price. Each purchase checks the coin
 * balance and, for potions, DataScript's limits. It then deducts coins through a negative
 * AddRewardCoin and grants the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour {
	public Image black;
	public Button upgradeBtn;
	public Text priceText;
	public Text currentHealthText;
	public int healthPrice =100;
	public int manaPrice = 100;
	public int itemPrice = 150;

	public int currentHealth;

	void Update () {
		currentHealth = DataScript.Instance.GetCurrentHealth ();

		// Only levels 4, 5 and 6 change the display. The overlay width goes 1, 0.5 and 0 as the
		// level rises. At 6 the upgrade button is disabled, relabelled "max", and its price is
		// hidden.
		switch (currentHealth) {
		case 4:
			currentHealthText.text = 4+"/"+6;

			black.transform.localScale = new Vector3(1f,1f,1f);

				break;
		case 5:
			currentHealthText.text = 5+"/"+6;

			black.transform.localScale = new Vector3(.5f,1f,1f);
			break;
		
		case 6:
			currentHealthText.text = 6+"/"+6;

			black.transform.localScale = new Vector3(0,1f,1f);
			
			upgradeBtn.interactable = false;
			upgradeBtn.GetComponentInChildren<Text>().text = "max";
			priceText.gameObject.SetActive(false);

			break;
		}

		// Price follows the level read above, so level 5 shows 10000.
		priceText.text = GetHealthPrice()+"";



	}
	public void BuyHealth(){
		int currentCoin = DataScript.coin;

		// A click sound means the purchase was refused: DataScript declined it, or coins were
		// short, such as 90 coins against a price of 100.
		if (!DataScript.Instance.CanBuyHealth () || currentCoin < healthPrice) {
			SoundManager.Instance.MakeClickSound ();
		} else {
			SoundManager.Instance.MakeHealSound ();
			DataScript.Instance.AddRewardCoin (-healthPrice);
			DataScript.Instance.BuyItemHealth ();
		}

	}
	public void BuyMana(){
		int currentCoin = DataScript.coin;
		if (!DataScript.Instance.CanBuyMana () || currentCoin < manaPrice) {
			SoundManager.Instance.MakeClickSound ();
		} else {
			SoundManager.Instance.MakeHealSound ();
			DataScript.Instance.AddRewardCoin (-manaPrice);
			DataScript.Instance.BuyItemMana ();
		}
	}
	public void BuyItem(){
		int currentCoin = DataScript.coin;
		if (currentCoin < itemPrice) {
			SoundManager.Instance.MakeClickSound ();
		} else {
			SoundManager.Instance.MakeSwordSound ();
			DataScript.Instance.AddRewardCoin (-itemPrice);
			DataScript.Instance.BuyItem ();
		}
	}
	public void UpgradeHealth(){
		int currentCoin = DataScript.coin;
	
		// Uses currentHealth as last set by Update.
		if (currentCoin < GetHealthPrice ()) {
			SoundManager.Instance.MakeClickSound ();
		} else {
			SoundManager.Instance.MakeHealSound ();
			DataScript.Instance.AddRewardCoin (-GetHealthPrice ());
			DataScript.Instance.UpgradeHealth ();
		}
	}
	/// <summary>
	/// Costs 5000 to upgrade from level 4 and 10000 from level 5; any other level gives 0.
	/// </summary>
	int GetHealthPrice(){
		switch (currentHealth) {
		case 4:
			return 5000;
		case 5:
			return 10000;
		default:
			return 0;
	}
		
	}
	 

}
