/*
 * Store screen. Start hides the remove-ads button once that purchase is recorded. Each Buy method
 * here only plays the click sound.
 */
using UnityEngine;

public class InappPurchasesManager : MonoBehaviour
{

	public string[] idItem;

	public GameObject removeAdsButton;
	// Use this for initialization
	void Start ()
	{
		// Reads the saved "removeAds" flag through DataScript.
		if(DataScript.Instance.IsBuyRemoveAds())
		{
			removeAdsButton.SetActive(false);
		}
	}
	
	public void BuyRemoveAds()
	{
		SoundManager.Instance.MakeClickSound();
	}

	public void Buy2000Coins()
	{
		SoundManager.Instance.MakeClickSound();
	}

	public void Buy5000Coins()
	{
		SoundManager.Instance.MakeClickSound();
	}
	
	public void Buy10000Coins()
	{
		SoundManager.Instance.MakeClickSound();
	}

	public void Buy20000Coins()
	{
		SoundManager.Instance.MakeClickSound();
	}

	public void Buy50000Coins()
	{
		SoundManager.Instance.MakeClickSound();
	}
	
	public void BuyUnlockAll()
	{
		SoundManager.Instance.MakeClickSound();
	}

	public void BuyDoubleCoin()
	{
		SoundManager.Instance.MakeClickSound();
	}
}
