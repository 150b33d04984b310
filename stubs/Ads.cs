// Stand-ins for the Unity Ads and Google Mobile Ads plug-ins, not their code: no ad is fetched or shown;
// each prints a line when an ad plays or changes state.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) => initialized = true;

		public static bool IsReady() => initialized;

		public static void Show(string zoneId)
		{
			if (initialized) Console.WriteLine("Unity Ads: " + zoneId + " played");
		}

		// The result comes on the next frame, as the real video ends after Show returns.
		public static void Show(string zoneId, ShowOptions options)
		{
			// Always Finished once Initialize ran, where the real Unity Ads can also report
			// Skipped or Failed.
			var result = initialized ? ShowResult.Finished : ShowResult.Failed;
			Engine.Later(() =>
			{
				Console.WriteLine("Unity Ads: " + zoneId + " " + result);
				options.resultCallback(result);
			});
		}
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	// Shown as soon as it loads, as the real banner is.
	public class BannerView
	{
		bool loaded, shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request)
		{
			loaded = shown = true;
			Console.WriteLine("AdMob: banner loaded");
		}

		public void Show()
		{
			if (!loaded || shown) return;
			shown = true;
			Console.WriteLine("AdMob: banner shown");
		}

		public void Hide()
		{
			if (!shown) return;
			shown = false;
			Console.WriteLine("AdMob: banner hidden");
		}
	}

	// Shown once per load, as the real interstitial is.
	public class InterstitialAd
	{
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("AdMob: interstitial loaded");
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("AdMob: interstitial shown");
		}
	}
}
