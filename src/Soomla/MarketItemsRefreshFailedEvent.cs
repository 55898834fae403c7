using UnityEngine;
using Soomla.Store;

namespace Soomla {
	/**
	 * This event is fired when a re-fresh of market items has failed.
	 */
	public class MarketItemsRefreshFailedEvent : SoomlaEvent {

		/// <summary>
		/// Text describing why the refresh failed, exactly as passed to the constructor; it may be
		/// null.
		/// </summary>
		public string ErrorMessage;

		/**
		 * Constructor of MarketItemsRefreshFailedEvent.
		 * 
		 * @param errorMessage An error messages describing the error that occurred
		 */
		public MarketItemsRefreshFailedEvent(string errorMessage) : this( errorMessage, null ) {
		}

		/**
		 * Constructor of MarketItemsRefreshFailedEvent.
		 * 
		 * @param errorMessage An error messages describing the error that occurred
		 * @param sender The sender that originated this event
		 */
		public MarketItemsRefreshFailedEvent(string errorMessage, object sender) : base( sender ) {
			this.ErrorMessage = errorMessage;
		}
	}
}
