using UnityEngine;

namespace Soomla.Store {
	/**
	 * This event is fired when the store completes its initialization process.
	 */
	public class SoomlaStoreInitializedEvent : SoomlaEvent {
		
		/**
		 * Constructor of SoomlaStoreInitializedEvent.
		 */
		public SoomlaStoreInitializedEvent() : this( null ) {
		}
		
		/**
		 * Constructor of SoomlaStoreInitializedEvent.
		 * 
		 * @param sender The sender that originated this event
		 */
		public SoomlaStoreInitializedEvent(object sender) : base( sender ) {
		}
	}
}
