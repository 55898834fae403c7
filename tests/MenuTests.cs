/*
 * Checks the menu-side scripts: ad rotation and the ad wrapper, the feedback mail and exit dialog,
 * purchases through the Soomla store, helicopter choice, menu rotors and model dragging, view
 * switching and HUD alignment. The scripts report calls to device and ad services by printing
 * lines, so most tests compare Lines() against the calls and the order they expect. The purchase
 * test sets the static StoreEvents handlers to null before the purchase script starts, then drives
 * it by firing store events and market payments by hand.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void AdRotationAdvancesAtEachMenuStart()
	{
		// Each new AdsTestScript advances the rotation on Start; five starts print CB, Admob,
		// Nothing, Nothing and CB again, a cycle of four entries.
		for (int i = 0; i < 5; i++)
		{
			Make<AdsTestScript>("AdsTest");
			Host.Frame();
		}
		Assert.Equal(new[] { "CB Interstitial", "Admob Interstitial", "Nothing", "Nothing", "CB Interstitial" }, Lines());
	}

	[Fact]
	public void AdsGoToTheServiceUntilRemovedButRewardedVideoStays()
	{
		var fail = FailScene();
		Make<levelselectionconstants>("LevelSelection");
		Host.Frame();
		// The banner line comes from the level selection's first frame; the first showAd reaches
		// the service, and removeAds prints the hide calls.
		ConsoliPELDERIXUtills.showAd(1);
		ConsoliPELDERIXUtills.removeAds();
		ConsoliPELDERIXUtills.showAd(1);
		ConsoliPELDERIXUtills.showBanner();
		fail.FailClick();
		ConsoliPELDERIXUtills.showRewardedVideo();
		Assert.Equal(new[] { "ConsoliAds.ShowBanner", "ConsoliAds.ShowAd 1", "ConsoliAds.hideAllAds", "ConsoliAds.HideBanner" }, Lines().Take(4));
		// After removal no later line may start a show call, except the rewarded video's ShowAd 4,
		// which must be the last line.
		Assert.DoesNotContain(Lines().Skip(4), l => l.StartsWith("ConsoliAds.Show") && l != "ConsoliAds.ShowAd 4");
		Assert.Equal("ConsoliAds.ShowAd 4", Lines().Last());
	}

	[Fact]
	public void FeedbackMailIsEscapedAndExitDialogAskedOfTheDevice()
	{
		ConsoliAds.Instance.supportEmail = "help@example.test";
		ConsoliPELDERIXUtills.SendEmail("Rescue & Feedback");
		ConsoliPELDERIXUtills.showExitDialog();
		// The subject is percent-encoded, with spaces as %20 and & as %26, so the ampersand cannot
		// split the query.
		Assert.Equal("OpenURL mailto:help@example.test?subject=Rescue%20%26%20Feedback&body=Please%20Type%20Your%20Feedback%20Below", Lines()[0]);
		Assert.EndsWith(".showExitDialog", Lines()[1]);
	}

	class Buyer : MonoBehaviour, IGSSInAppPurchases
	{
		/// <summary>
		/// Records each callback in order, so the test can compare the whole sequence.
		/// </summary>
		public List<string> results = new List<string>();
		public void PurchaseSuccessful(string sku) => results.Add("paid " + sku);
		public void PurchaseCanceled(string sku) => results.Add("canceled " + sku);
	}

	[Fact]
	public void PurchaseIsUnpaidUntilTheMarketPaysAndRestoreReportsRestored()
	{
		StoreEvents.OnMarketPurchase = null;
		StoreEvents.OnMarketPurchaseCancelled = null;
		StoreEvents.OnMarketPurchaseDeferred = null;
		StoreEvents.OnRestoreTransactionsFinished = null;
		Make<PELDERIXInAppPurchases>("InApp");
		Host.Frame();
		// The store must hold exactly one good, "name0", sold through the market for 1.0.
		var good = Assert.IsType<SingleUseVG>(Assert.Single(SoomlaStore.Goods));
		Assert.Equal("name0", good.Name);
		Assert.Equal(1.0, ((PurchaseWithMarket)good.PurchaseType).MarketItem.Price);
		string sku = good.ItemId;

		var buyer = Make<Buyer>("Buyer");
		PELDERIXInAppPurchases.PurchaseItem(sku, buyer);
		StoreEvents.OnMarketPurchaseDeferred(good, "payload");
		SoomlaStore.MarketPaid(sku, "payload");
		PELDERIXInAppPurchases.restorePurchases();
		// The purchase, deferral, payment and restore must give two cancellations, then the paid
		// result, then a paid callback for "restored"; the balance stays 0.
		Assert.Equal(new[] { "canceled " + sku, "canceled " + sku, "paid " + sku, "paid restored" }, buyer.results);
		Assert.Equal(0, StoreInventory.GetItemBalance(sku));

		Make<PELDERIXInAppSample>("Sample").buttonClick();
		SoomlaStore.MarketPaid(sku, "payload");
		// The sample's button buys the good; payment must print the consume message.
		Assert.Contains("Consumed Finished......Update Inventory", Lines());

		// A caller that is not an IGSSInAppPurchases gets nothing, and the last one is forgotten.
		PELDERIXInAppPurchases.PurchaseItem(sku, Make<AdsTestScript>("NotABuyer"));
		SoomlaStore.MarketPaid(sku, "payload");
		// The count stays at four, so the earlier buyer gets no callback from this payment.
		Assert.Equal(4, buyer.results.Count);
	}

	[Fact]
	public void StoreEventsCarryWhatTheyWereGiven()
	{
		var sender = new object();
		var good = new SingleUseVG("name0", "", "sku", new PurchaseWithMarket("sku", 1.0));
		var extra = new Dictionary<string, string>();
		var purchase = new MarketPurchaseEvent(good, "payload", extra, sender);
		// Events hold the same instances they were given, not copies; a failed refresh has no
		// sender.
		Assert.Same(good, purchase.PurchasableVirtualItem);
		Assert.Equal("payload", purchase.Payload);
		Assert.Same(extra, purchase.ExtraInfo);
		var items = new List<MarketItem>();
		Assert.Same(items, new MarketItemsRefreshFinishedEvent(items, sender).getMarketItems());
		var failed = new MarketItemsRefreshFailedEvent("offline");
		Assert.Equal("offline", failed.ErrorMessage);
		Assert.Null(failed.Sender);
		SoomlaEvent[] events = { purchase, new MarketItemsRefreshStartedEvent(sender), new RestoreTransactionsStartedEvent(sender), new SoomlaStoreInitializedEvent(sender) };
		Assert.All(events, e => Assert.Same(sender, e.Sender));
	}

	[Fact]
	public void HelicopterChoiceCyclesAndPaintsTheChosenOne()
	{
		levelselectionconstants.heli = 0;
		var select = Make<levelselectionconstants>("LevelSelection");
		GameObject[] choices = { select.c0 = Make("c0"), select.c1 = Make("c1"), select.c2 = Make("c2") };
		var order = new List<int>();
		// leftmove steps 0 to 2 to 1 to 0 and rightmove steps 0 to 1 to 2 to 0, and after each
		// step only the chosen model is active.
		for (int i = 0; i < 3; i++) { select.leftmove(); order.Add(levelselectionconstants.heli); Assert.Single(choices, c => c.activeSelf); Assert.True(choices[levelselectionconstants.heli].activeSelf); }
		for (int i = 0; i < 3; i++) { select.rightmove(); order.Add(levelselectionconstants.heli); Assert.True(choices[levelselectionconstants.heli].activeSelf); Assert.Single(choices, c => c.activeSelf); }
		Assert.Equal(new[] { 2, 1, 0, 1, 2, 0 }, order);
		// From 0, leftmove gives 2; select saves it as HeliSelect and loads "LSS".
		select.leftmove();
		select.select();
		Assert.Equal(2, PlayerPrefs.GetInt("HeliSelect"));
		Assert.Equal("LSS", Application.loadedLevelName);

		var textures = new[] { new Texture(), new Texture(), new Texture() };
		// Each fuselage must take the texture at the saved HeliSelect index.
		for (int heli = 0; heli < 3; heli++)
		{
			PlayerPrefs.SetInt("HeliSelect", heli);
			var fuse = Make<fuselarge>("Fuselage");
			fuse.gameObject.AddComponent<MeshRenderer>();
			fuse.myTextures = textures;
			Host.Frame();
			Assert.Same(textures[heli], fuse.renderer.material.mainTexture);
		}
	}

	[Fact]
	public void MenuRotorsSpinAndOneFingerDragTurnsTheModel()
	{
		var menu = Make<mainmenuchepi>("MainMenu");
		var model = Make<merichepu>("Model");
		model.heli = Make("HeliModel").transform;
		var rotors = new[] { menu.MainRotorController = Make<HeliRotorController>("MainRotor"), menu.SubRotorController = Make<HeliRotorController>("TailRotor"),
			model.MainRotorController = Make<HeliRotorController>("ModelRotor"), model.SubRotorController = Make<HeliRotorController>("ModelTail") };
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(30, 12) } };
		Host.Frame();
		// The main rotor runs at 8000 × deltaTime × 4 and the tail rotor at half that; after one
		// frame each menu rotor's Y angle equals its speed.
		float main = 8000 * Time.deltaTime * 4, sub = 4000 * Time.deltaTime * 4;
		Assert.Equal(new[] { main, sub, main, sub }, rotors.Select(r => r.RotarSpeed));
		Near(Quaternion.Euler(0, main, 0).eulerAngles, rotors[0].transform.eulerAngles);
		Near(Quaternion.Euler(0, sub, 0).eulerAngles, rotors[1].transform.eulerAngles);
		// A one-finger drag of 30 on x turns the model 30 degrees about z; with two fingers it
		// does not turn.
		Near(new Vector3(0, 0, 30), model.heli.eulerAngles);

		Input.touches = new[] { Input.touches[0], Input.touches[0] };
		Host.Frame();
		Near(new Vector3(0, 0, 30), model.heli.eulerAngles);
	}

	[Fact]
	public void MenuObjectIsDestroyedOnceALevelLoads()
	{
		var menuObject = Make<DontDestroyMMScript>("MenuMusic").gameObject;
		Application.LoadLevel("LSS");
		Host.Frame();
		// Loading "LSS" keeps the menu object; loading "Level3" destroys it.
		Assert.True(menuObject != null);
		Application.LoadLevel("Level3");
		Host.Frame();
		Assert.True(menuObject == null);
	}

	[Fact]
	public void ViewsSwitchTogether()
	{
		var button = Make<CamButtonScript>("CamButton");
		GameObject[] inside = { button.InsideCam = Make("InsideCam"), button.InnerView = Make("InnerView"), button.InsideCrossHair = Make("InsideCrossHair") };
		button.OutsideCrossHair = Inactive("OutsideCrossHair");
		Host.Frame();
		// On start the inside view objects are off and the outside crosshair is on; one click
		// reverses all four.
		Assert.All(inside, g => Assert.False(g.activeSelf));
		Assert.True(button.OutsideCrossHair.activeSelf);
		button.CamButtonClick();
		Assert.All(inside, g => Assert.True(g.activeSelf));
		Assert.False(button.OutsideCrossHair.activeSelf);

		var cams = Make<arbazchepi>("Cams");
		cams.outercam = Make("OuterCam");
		cams.innercam = Inactive("InnerCam");
		// Each changecam swaps which of the two cameras is active.
		cams.changecam();
		Assert.True(cams.innercam.activeSelf && !cams.outercam.activeSelf);
		cams.changecam();
		Assert.True(cams.outercam.activeSelf && !cams.innercam.activeSelf);
	}

	[Fact]
	public void HudFollowsTheHelicopterAndCamera()
	{
		var heli = Make("Helicopter");
		heli.transform.eulerAngles = new Vector3(10, 20, 30);
		var crossHair = Make<CrossHairScript>("CrossHair");
		crossHair.Helicopter = heli;
		Make("Main Camera").transform.position = new Vector3(0, 0, 10);
		var sprite = Make<SpriteLookAtSctipt>("Sprite");
		var blade = Make<blade>("Blade");
		Host.Frame();
		// The crosshair copies only the helicopter's z angle of 30; the sprite, facing the camera
		// at z = 10, keeps forward and turns upside down.
		Near(new Vector3(0, 0, 30), crossHair.transform.eulerAngles);
		Near(Vector3.forward, sprite.transform.TransformDirection(Vector3.forward));
		Near(-Vector3.up, sprite.transform.TransformDirection(Vector3.up));
		Host.Frame();
		// After the second frame the blade's z angle must be 12.
		Near(new Vector3(0, 0, 12), blade.transform.eulerAngles);
	}
}
