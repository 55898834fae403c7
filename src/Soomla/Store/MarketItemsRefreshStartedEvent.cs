using UnityEngine;

namespace Soomla.Store {
	/**
	 * This event is fired when a re-fresh of market items has started.
	 */
	public class MarketItemsRefreshStartedEvent : SoomlaEvent {

		/**
		 * Constructor of MarketItemsRefreshStartedEvent.
		 */
		public MarketItemsRefreshStartedEvent() : this( null ) {
		}

		/**
		 * Constructor of MarketItemsRefreshStartedEvent.
		 * 
		 * @param sender The sender that originated this event
		 */
		public MarketItemsRefreshStartedEvent(object sender) : base( sender ) {
		}
	}
}
