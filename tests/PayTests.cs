using System.Collections.Generic;
using com.adunion;
using UnityEngine;
using Xunit;

public class PayTests
{
	static readonly Adunion4Unity ad = Adunion4Unity.Instance;
	static readonly Iap.Transaction coins = new Iap.Transaction { Id = "coins01" };

	[Fact]
	public void EveryPayFormChargesTheProductsIndex()
	{
		Assert.Contains("PayBridge doCharge 31", Game.Run(() => ad.Pay(coins)));
		Assert.Contains("PayBridge doCharge 31", Game.Run(() => ad.Pay("com.zalnoro.flightpilot.coins01")));
		Assert.Contains("PayBridge doCharge 42", Game.Run(() => ad.Pay(42)));
		Assert.DoesNotContain("doCharge", Game.Run(() => ad.Pay("com.zalnoro.flightpilot.none")));
	}

	[Fact]
	public void PaidAnswerHandsOnTheTransactionOnceAndEndsAds()
	{
		List<Iap.Transaction> got = new List<Iap.Transaction>();
		PlayerPrefs.SetInt("NoAds", 0);
		PayBridge.SetPaid(true);
		AdPayCallback.Instance.SetCallback(got.Add);
		// Both purchases queue a paid answer, yet the callback must get the transaction only once.
		Game.Run(() => { ad.Pay(coins); ad.Pay(coins); });
		PayBridge.SetPaid(false);
		Assert.Equal(new[] { coins }, got);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
		Assert.DoesNotContain("showFullAd", Game.Run(() => ad.ShowFullScreenAd("3")));
	}

	[Fact]
	public void UnpaidOrEmptyAnswerRunsNoCallbackAndKeepsAds()
	{
		int runs = 0;
		PlayerPrefs.SetInt("NoAds", 0);
		AdPayCallback.Instance.SetCallback(t => runs++);
		Game.Run(() => ad.Pay(coins));
		AdPayCallback.Instance.handleResult("");
		Assert.Equal(0, runs);
		Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
	}

	[Fact]
	public void PricesComeFromTheProductsIndex()
	{
		Assert.Equal("US$4.99", ad.getPrice("com.zalnoro.flightpilot.coins01"));
		Assert.Equal("US$8.49", ad.SetProductsPrice("com.zalnoro.flightpilot.starterpack2"));
		Assert.Equal("US$4.99", ad.SetProductsPrice(new ItemData { StoreItem = new StoreItem { IapId = "coins01" } }));
		// A product that is missing from the index prices as "Can't Buy!".
		Assert.Equal("Can't Buy!", ad.getPrice("com.zalnoro.flightpilot.none"));
	}
}
