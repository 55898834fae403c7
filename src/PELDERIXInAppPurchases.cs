using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

// It defines the in app SKU ID's to be used in the game. 
public class PELDERIXInAppPurchases : MonoBehaviour ,IStoreAssets
{

	/// <summary>
	/// Every SKU here becomes a single-use good in GetGoods.
	/// </summary>
	string[] SKUs =
	{
		"com.pelderix.police.sniper.prison.gaurd.removeads"
	};
	public VirtualGood[] VirtualGoodslist ;
	/// <summary>
	/// Static and shared: only the most recent PurchaseItem caller gets results, and events before
	/// any purchase are dropped.
	/// </summary>
	static IGSSInAppPurchases callbackObj;
	public int GetVersion()
	{
		return 1;
	}

	// Purchasable Virtual Currency For your APP
	public VirtualCurrency[] GetCurrencies()
	{

		return new VirtualCurrency[]{};
	}
	// Purchasable Items For your APP
	public VirtualGood[] GetGoods()
	{
		// Rebuilt on every call; the name is the index, "name0" for the first SKU.
		VirtualGoodslist= new VirtualGood[SKUs.Length];
		for(int i=0;i<SKUs.Length;i++)
		{
			Debug.Log (""+SKUs[i]);
			VirtualGoodslist[i]=new SingleUseVG (
				"name"+i,                    // name
				string.Empty,             // description
				SKUs[i],            // item id
				new PurchaseWithMarket (SKUs[i], 1.0)  // the way this virtual good is purchased

				);
		}
		return VirtualGoodslist;
	}
	
	// Purchasable Virtual Currency Packs
	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		
		return new VirtualCurrencyPack[]{};
	}

	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[]{};
	}

	// Use this for initialization
	void Start ()
	{
        //Add Event Handler
		StoreEvents.OnMarketPurchase += PurchaseSuccessful;
		StoreEvents.OnMarketPurchaseCancelled += PurchaseCanceled;
		StoreEvents.OnMarketPurchaseDeferred+= PurchaseDeffered;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
        //INITIALIZE THE STORE
		SoomlaStore.Initialize (new PELDERIXInAppPurchases ());
	}

    //Call this function to purchse a SKU
	public static void PurchaseItem (string sku, MonoBehaviour context)
	{
		// If context does not implement IGSSInAppPurchases the cast yields null, the purchase
		// still starts, and its results are dropped.
		if (context != null)
		{
			callbackObj = context as IGSSInAppPurchases;
			SoomlaStore.BuyMarketItem (sku, "payload");    
		}
	}

	public static void restorePurchases ()
	{
		SoomlaStore.RestoreTransactions ();
		SoomlaStore.RefreshMarketItemsDetails();
	}




	private static void PurchaseSuccessful (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{		
		if (callbackObj != null)
		{
			// Takes the bought item back out of inventory right away, so it is never held and can
			// be bought again.
			StoreInventory.TakeItem(pvi.ItemId, 1);
			callbackObj.PurchaseSuccessful (pvi.ItemId);
			Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
		}
	}

	/// <summary>
	/// Reports "restored" whether or not the restore succeeded.
	/// </summary>
	public void onRestoreTransactionsFinished (bool success){
		if (callbackObj != null)
		{
			callbackObj.PurchaseSuccessful ("restored");
			Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
		}
	}

	public  void PurchaseCanceled (PurchasableVirtualItem pvi)
	{
		if (callbackObj != null)
		{
			callbackObj.PurchaseCanceled (pvi.ItemId);
		}

	}
	public  void PurchaseDeffered (PurchasableVirtualItem pvi, string payload)
	{
		if (callbackObj != null)
		{
			// A deferred purchase is reported to the caller as cancelled.
			callbackObj.PurchaseCanceled (pvi.ItemId);
		}
		
	}



}
