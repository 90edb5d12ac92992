using System;
using UnityEngine;

using UnityEngine.Purchasing;
public class UnityIAP : MonoBehaviour,IStoreListener {

	public string[] idItem;

	public GameObject removeAdsButton;

	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	
	// Use this for initialization
	void Start ()
	{
		if(DataScript.Instance.IsBuyRemoveAds())
		{
			removeAdsButton.SetActive(false);
		}
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	public void InitializePurchasing()
	{
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		
		for(int i = 0; i< idItem.Length; ++i)
		{
			builder.AddProduct(idItem[i], ProductType.Consumable);
		}
		// Kick off the remainder of the set-up with an asynchrounus call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	public void BuyItem(int index)
	{
		SoundManager.Instance.MakeClickSound();
		//buy items
		BuyProductID(idItem[index]);
	}

	private void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			// Look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				// ... report the product look-up failure situation  
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("OnInitialized: PASS");
		
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}


	public  void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	
	
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// A consumable product has been purchased by this user.
		//remove banner
		if (String.Equals(args.purchasedProduct.definition.id, idItem[0], StringComparison.Ordinal))
		{
			DataScript.Instance.RemoveAds();
			AdmobManager.Instance.isRemoveAds = true;
			AdmobManager.Instance.HideBanner();
			removeAdsButton.SetActive(false);
		}

		// A consumable product has been purchased by this user.
		//add double coin
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[1], StringComparison.Ordinal))
		{
            DataScript.Instance.BuyDoubleCoin();
		}	
				
		// A consumable product has been purchased by this user.
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[2], StringComparison.Ordinal))
		{
            CharacterSystem.instance.UnlockAll();
			DataScript.Instance.UpgradeAllHealth();
		}
		
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[3], StringComparison.Ordinal))
		{
            DataScript.Instance.AddCoin(2000);
		}
		
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[4], StringComparison.Ordinal))
		{
            DataScript.Instance.AddCoin(5000);
		}
		
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[5], StringComparison.Ordinal))
		{
            DataScript.Instance.AddCoin(10000);
		}
		
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[6], StringComparison.Ordinal))
		{
            DataScript.Instance.AddCoin(20000);
		}
				
				
		else if (String.Equals(args.purchasedProduct.definition.id, idItem[7], StringComparison.Ordinal))
		{
            DataScript.Instance.AddCoin(50000);
		}
		
		// Or ... an unknown product has been purchased by this user. Fill in additional products here....
		else
		{
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
