// Stand-in for Google's mobile ads SDK: no network and nothing shown. LoadAd makes an ad loaded,
// Show shows it once, an interstitial stays shown until the host closes it, and a rewarded video
// that is shown plays to its end and pays its reward.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public class BannerView
	{
		/// <summary>The banner last shown.</summary>
		public static BannerView Shown;
		public readonly AdPosition Position;
		public bool Loaded;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { Position = position; }
		public void LoadAd(AdRequest request) { Loaded = true; }
		public void Show() { if (Loaded) Shown = this; }
	}

	public class InterstitialAd
	{
		bool loaded, shown;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { shown = loaded; loaded = false; }

		/// <summary>Not the SDK's: the player closes the ad that is shown.</summary>
		public void Close()
		{
			if (shown && OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
			shown = false;
		}
	}

	public class RewardBasedVideoAd
	{
		internal static RewardBasedVideoAd instance;
		bool loaded;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
		public event EventHandler<Reward> OnAdRewarded;
		public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 });
		}
	}
}
