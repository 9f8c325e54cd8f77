// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad service is reached. LoadAd makes an ad
// loaded and Show shows it once; the banner shows and hides. What a player would see is printed:
// "ad: banner shown" and "ad: banner hidden" (on change only), "ad: interstitial shown",
// "ad: rewarded video shown". Watch, for the host only, plays the viewer who watches the shown
// rewarded video to its end, which raises OnAdRewarded.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }
	public class Reward : EventArgs {}
	public class AdFailedToLoadEventArgs : EventArgs {}

	public class BannerView
	{
		bool loaded, shown;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {}
		public void LoadAd(AdRequest request) => loaded = true;

		public void Show()
		{
			if (loaded && !shown) Console.WriteLine("ad: banner shown");
			shown = loaded;
		}

		public void Hide()
		{
			if (shown) Console.WriteLine("ad: banner hidden");
			shown = false;
		}
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public InterstitialAd(string adUnitId) {}
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("ad: interstitial shown");
		}
	}

	public class RewardBasedVideoAd
	{
		internal static RewardBasedVideoAd instance = new RewardBasedVideoAd();
		bool loaded, showing;
		public static RewardBasedVideoAd Instance => instance;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public void LoadAd(AdRequest request, string adUnitId) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			showing = true;
			Console.WriteLine("ad: rewarded video shown");
		}

		/// <summary>Stand-in only: the viewer watches the shown video to its end. False when none is
		/// showing.</summary>
		internal bool Watch()
		{
			if (!showing) return false;
			showing = false;
			OnAdRewarded?.Invoke(this, new Reward());
			return true;
		}
	}
}
