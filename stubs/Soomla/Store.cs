// Stand-in for the store (billing) SDK in namespaces Soomla and Soomla.Store: it reaches no market.
// A purchase answers unpaid (cancelled); only a caller's own MarketPaid makes the market pay.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	public class SoomlaEvent
	{
		public readonly object Sender;
		public SoomlaEvent(object sender) { Sender = sender; }
	}
}

namespace Soomla.Store
{
	public class MarketItem
	{
		public string ProductId;
		public double Price;
		public MarketItem(string productId, double price) { ProductId = productId; Price = price; }
	}

	public abstract class PurchasableVirtualItem
	{
		public string Name, Description, ItemId;
		public PurchaseType PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
			purchaseType.AssociatedItem = this;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, price); }
		public override void Buy(string payload) => SoomlaStore.BuyMarketItem(MarketItem.ProductId, payload);
		public override bool CanAfford() => true;
		public override string GetPrice() => MarketItem.Price.ToString();
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<PurchasableVirtualItem, string> OnMarketPurchaseDeferred;
		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public static class SoomlaStore
	{
		public static VirtualGood[] Goods = new VirtualGood[0];

		/// <summary>
		/// Keeps only the goods; the version, currencies, packs and categories that the SDK also
		/// reads are ignored.
		/// </summary>
		public static void Initialize(IStoreAssets storeAssets) => Goods = storeAssets.GetGoods();

		static VirtualGood Find(string productId) =>
			Array.Find(Goods, g => g.PurchaseType is PurchaseWithMarket p && p.MarketItem.ProductId == productId);

		public static void BuyMarketItem(string productId, string payload)
		{
			var item = Find(productId);
			if (item == null) Debug.Log("SoomlaStore: no product " + productId);
			else StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
		}

		/// <summary>The market's word that a purchase was paid: the item is given and the purchase reported.</summary>
		public static void MarketPaid(string productId, string payload)
		{
			var item = Find(productId);
			StoreInventory.balances[item.ItemId] = StoreInventory.GetItemBalance(item.ItemId) + 1;
			StoreEvents.OnMarketPurchase?.Invoke(item, payload, new Dictionary<string, string>());
		}

		/// <summary>
		/// Reports a finished, successful restore at once, inside the call, where the SDK answers
		/// only after asking the market.
		/// </summary>
		public static void RestoreTransactions() => StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
		public static void RefreshMarketItemsDetails() => Debug.Log("SoomlaStore.RefreshMarketItemsDetails");
	}

	public static class StoreInventory
	{
		/// <summary>
		/// Balances live only in this dictionary for the run; the SDK keeps them in its own storage
		/// across runs.
		/// </summary>
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
		public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out var b) ? b : 0;
		public static void TakeItem(string itemId, int amount) => balances[itemId] = GetItemBalance(itemId) - amount;
	}
}
