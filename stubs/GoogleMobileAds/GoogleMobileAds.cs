// Stand-in for the Google Mobile Ads SDK: only the members that IAdLoaderClient and AdmobControl name.
// Ads load at once and show nothing; each ad shown or hidden prints one line on standard output. A
// rewarded video that is shown is watched to the end and pays its ad unit's reward, of rewardAmount.
using System;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		public static double rewardAmount = 20;
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		public event EventHandler<Reward> OnAdRewarded;
		string adUnitId;

		public void LoadAd(AdRequest request, string adUnitId) => this.adUnitId = adUnitId;
		public bool IsLoaded() => adUnitId != null;

		public void Show()
		{
			if (adUnitId == null) return;
			Console.WriteLine($"rewarded video ad {adUnitId} watched: reward {rewardAmount}");
			adUnitId = null;
			OnAdRewarded?.Invoke(this, new Reward { Amount = rewardAmount });
		}
	}

	public class Reward : EventArgs
	{
		public double Amount;
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class BannerView
	{
		string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { }
		public void Show() => Console.WriteLine($"banner ad {adUnitId} shows at {position}");
		public void Hide() => Console.WriteLine($"banner ad {adUnitId} hidden");
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (loaded) Console.WriteLine($"interstitial ad {adUnitId} shows");
			loaded = false;
		}
	}
}
