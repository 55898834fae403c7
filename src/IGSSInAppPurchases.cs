// What PELDERIXInAppPurchases reports a purchase's result to.
public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	void PurchaseCanceled(string sku);
}
