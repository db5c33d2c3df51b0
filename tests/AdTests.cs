/*
 * Drives the ad plug-in through Game.Run, which captures what an action and the frames after it
 * print, and checks the bridge calls in that log. The start-up log is taken once, when the test
 * module loads, and must show both bridges set up and both callback objects named. The NoAds
 * player pref is shared static state that gates banners and full-screen ads, so each gated check
 * sets it first through NoAds.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void StartUpInitsTheBridgesAndRegistersTheCallbacks()
	{
		Assert.Contains("+++--- name: com.adunion.AdBridge_com.adunion.PayBridge", Game.StartLog);
		Assert.Contains("AdBridge init", Game.StartLog);
		Assert.Contains("PayBridge onCreate", Game.StartLog);
		Assert.Contains("AdBridge setHandleName AdVedioCallBack", Game.StartLog);
		Assert.Contains("PayBridge setHandleName PayCallback", Game.StartLog);
		Assert.NotNull(AdVedioCallBack.Instance);
		Assert.NotNull(AdPayCallback.Instance);
	}
}

public class AdJobTests
{
	static readonly Adunion4Unity ad = Adunion4Unity.Instance;

	/// <summary>
	/// Sets the pref before the action, since PlayerPrefs is static and a value left by an earlier
	/// test would carry over.
	/// </summary>
	static string NoAds(int noAds, Action action)
	{
		PlayerPrefs.SetInt("NoAds", noAds);
		return Game.Run(action);
	}

	[Fact]
	public void BannerLogsOnlyWhileNoAdsIs0()
	{
		Assert.Contains("+++ ShowBanner: top", NoAds(0, () => ad.ShowBanner("top")));
		Assert.DoesNotContain("ShowBanner", NoAds(1, () => ad.ShowBanner("top")));
		Assert.Contains("+++ CloseBanner", Game.Run(ad.CloseBanner));
	}

	[Fact]
	public void FullScreenAdReachesTheBridgeOnlyWhileNoAdsIs0()
	{
		Assert.Contains("AdBridge showFullAd 3", NoAds(0, () => ad.ShowFullScreenAd("3")));
		Assert.DoesNotContain("showFullAd", NoAds(1, () => ad.ShowFullScreenAd("3")));
	}

	[Theory]
	[InlineData("11", 5.0)]
	[InlineData("12", 4.0)]
	[InlineData("7", 0.3)]
	public void DelayedFullScreenAdShowsAfterItsDelay(string type, double delay)
	{
		// Polls one frame at a time until the ad reaches the bridge or one second past its delay
		// has gone by. For type "11", the ad must land between 5.0 and 5.5 seconds after the
		// request.
		Stopwatch clock = Stopwatch.StartNew();
		string log = NoAds(0, () => AdVedioCallBack.Instance.ShowDelayFullScreen(type));
		while (!log.Contains("showFullAd " + type) && clock.Elapsed.TotalSeconds < delay + 1)
			log = Game.Run(() => Thread.Sleep(10), 1);
		Assert.InRange(clock.Elapsed.TotalSeconds, delay, delay + 0.5);
	}

	[Fact]
	public void CancelPauseAdStopsTheDelayedAd()
	{
		NoAds(0, () => AdVedioCallBack.Instance.ShowDelayFullScreen("7"));
		AdVedioCallBack.Instance.CancelPauseAd();
		// The sleep outlasts type "7"'s 0.3 second delay, so a delayed ad that was not stopped
		// would show in the frames that follow.
		Thread.Sleep(400);
		Assert.DoesNotContain("showFullAd", Game.Run(() => { }));
	}

	[Fact]
	public void RewardedVideoRunsTheCallbackOnceAndTheDialogDoubles()
	{
		int runs = 0;
		bool watched = false;
		AdVedioCallBack.Instance.SetCallback(() => runs++);
		Assert.Contains("AdBridge showVideo 5", Game.Run(() => ad.ShowVideoAd("5")));
		AdVedioCallBack.Instance.handleResult("1");
		Assert.Equal(1, runs);
		AdVedioCallBack.Instance.SetCallback(b => watched = b);
		Game.Run(() => ad.ShowVideoAd("5"));
		Assert.True(watched);
		// The dialog doubles each reward: 10 gold and 3 cash read as 20 and 6.
		Assert.Contains("AdBridge showAlertDialog Congratulations! Get a double rewards, Gold: 20, Cash: 6", Game.Run(() => ad.ShowVideoRewardDlg(10, 3)));
	}

	[Theory]
	[InlineData("0")]
	[InlineData("")]
	public void OtherVideoResultsRunNoCallbackAndClearThem(string result)
	{
		int runs = 0;
		AdVedioCallBack.Instance.SetCallback(() => runs++);
		AdVedioCallBack.Instance.SetCallback(b => runs++);
		// A result other than "1" must clear both callback forms, so the later "1" runs neither of
		// them.
		AdVedioCallBack.Instance.handleResult(result);
		AdVedioCallBack.Instance.handleResult("1");
		Assert.Equal(0, runs);
	}

	static string Touch(float x, float y) => Game.Run(() => Engine.TouchDown(x, y));

	[Fact]
	public void TouchOnTheVideoIconShowsVideo14()
	{
		// The icon spans x and y from 10 up to 60, so a touch at (20, 20) hits and one at (70, 20)
		// misses.
		ad.ShowVideoIcon("icon", "14", 10, 10, 50, 50, false);
		Assert.Contains("AdBridge showVideo 14", Touch(20, 20));
		Assert.DoesNotContain("showVideo", Touch(70, 20));
		ad.ShowVideoIcon();
		Assert.Contains("AdBridge showVideo 14", Touch(50, 50));
		ad.HiddenVideoIcon();
		Assert.DoesNotContain("showVideo", Touch(50, 50));
	}

	[Fact]
	public void ExitDialogToastAndMoreGame()
	{
		Assert.Contains("AdBridge showExitDialog Are you sure exit game?", Game.Run(ad.ExitGame));
		Assert.Contains("AdBridge showAlertDialog hi", Game.Run(() => ad.Toast("hi")));
		Assert.Contains("+++ MoreGame", Game.Run(ad.MoreGame));
	}
}
