using UnityEngine;

namespace Soomla.Store {
	/**
	 * This event is fired when a call to restore transactions has been started.
	 */
	public class RestoreTransactionsStartedEvent : SoomlaEvent {
		
		/**
		 * Constructor of RestoreTransactionsStartedEvent.
		 */
		public RestoreTransactionsStartedEvent() : this( null ) {
		}
		
		/**
		 * Constructor of RestoreTransactionsStartedEvent.
		 * 
		 * @param sender The sender that originated this event
		 */
		public RestoreTransactionsStartedEvent(object sender) : base( sender ) {
		}
	}
}
