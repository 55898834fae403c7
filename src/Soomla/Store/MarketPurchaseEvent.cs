using UnityEngine;
using System.Collections.Generic;

namespace Soomla.Store {
	/**
	 * This event is dispatched when a purchasing market product.
	 */
	public class MarketPurchaseEvent : SoomlaEvent {

		/**
		 * Constructor of MarketPurchaseEvent.
		 * 
		 * @param purchasableVirtualItem A <code>PurchasableVirtualItem</code> which describes the item that you
		 * are buying
		 * @param payload A string that you can fill to help you distinguish between orders
		 */
		public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem, string payload,
		                           Dictionary<string,string> extraInfo) : this( purchasableVirtualItem, payload,
		                                                                       extraInfo, null ) {
		}

		/**
		 * Constructor of MarketPurchaseEvent.
		 * 
		 * @param purchasableVirtualItem A <code>PurchasableVirtualItem</code> which describes the item that you
		 * are buying
		 * @param payload A string that you can fill to help you distinguish between orders
		 * @param sender The sender that originated this event
		 */
		public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem, string payload,
		                           Dictionary<string,string> extraInfo, object sender) : base( sender ) {
			// These fields are readonly, so they are set only here and stay fixed for the event's
			// lifetime.
			PurchasableVirtualItem = purchasableVirtualItem;
			Payload = payload;
			ExtraInfo = extraInfo;
		}

		/** Holds the reference to the purchasable item. */
		public readonly PurchasableVirtualItem PurchasableVirtualItem;

		/// <summary>
		/// Caller-supplied string used to tell orders apart; passed through unchanged.
		/// </summary>
		public readonly string Payload;

		/// <summary>
		/// Extra key-value data for the purchase, held by reference; null if the caller passed
		/// null.
		/// </summary>
		public readonly Dictionary<string, string> ExtraInfo;
	}
}
