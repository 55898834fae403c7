using UnityEngine;
using System.Collections.Generic;

namespace Soomla.Store {

	/**
	 * This event is fired when a re-fresh of market items has finished.
	 */
	public class MarketItemsRefreshFinishedEvent : SoomlaEvent {

		private List<MarketItem> mMarketItems;

		/**
		 * Constructor of MarketItemsRefreshFinishedEvent.
		 * 
		 * @param marketItems A list of refreshed market items
		 */
		public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems) : this( marketItems, null ) {
		}

		/**
		 * Constructor of MarketItemsRefreshFinishedEvent.
		 * 
		 * @param marketItems A list of refreshed market items
		 * @param sender The sender that originated this event
		 */
		public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems, object sender) : base( sender ) {
			// Holds the caller's list by reference; it is not copied.
			mMarketItems = marketItems;
		}

		/**
		 * @return A list of refreshed market items
		 */
		public List<MarketItem> getMarketItems() {
			// Returns that same list instance, so a listener that changes it changes it for
			// everyone holding it.
			return mMarketItems;
		}
	}
}
