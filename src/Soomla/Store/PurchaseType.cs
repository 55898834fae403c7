/*
 * Abstract way of paying for the item in AssociatedItem: subclasses buy with a payload, check
 * affordability and report a price.
 */
using UnityEngine;

namespace Soomla.Store {
	public abstract class PurchaseType {

	    public PurchasableVirtualItem AssociatedItem;

	    public abstract void Buy( string payload );
	    public abstract bool CanAfford();
	    public abstract string GetPrice();
	}
}
