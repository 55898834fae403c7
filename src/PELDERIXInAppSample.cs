/*
 * Acts as the callback target for store results. buttonClick registers this object and buys the
 * remove-ads SKU, and PurchaseSuccessful only logs, telling a restore ("restored") apart from that
 * SKU.
 */
using UnityEngine;
using Soomla.Store;

public class PELDERIXInAppSample :  MonoBehaviour,IGSSInAppPurchases
{
	public void PurchaseSuccessful (string sku)
	{
		if (sku.Equals ("restored"))
		{
			Debug.Log ("RESTORED.....");
		} else if (sku.Equals ("com.pelderix.police.sniper.prison.gaurd.removeads"))
		{            
			Debug.Log ("Consumed Finished......Update Inventory");
		}
	}
	
	public void PurchaseCanceled (string sku)
	{
	}
	// Use this for initialization
	void Start ()
	{
		
    }
	public void buttonClick()
	{
        PELDERIXInAppPurchases.PurchaseItem ("com.pelderix.police.sniper.prison.gaurd.removeads", this);

	}

	public void restorePurchases()
	{
		SoomlaStore.RefreshMarketItemsDetails();
	}


}
