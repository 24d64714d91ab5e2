using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the banner, interstitial and rewarded-video ads with the Admob settings of managerVarsContainer.
/// One instance serves the whole run: it is made on first use and kept across scene loads.
/// </summary>
public class AdmobControl {

	static AdmobControl instance;
	public static AdmobControl Instance {
		get {
			if(instance == null){
				instance = new AdmobControl();
			}
			return instance;
		}
	}

	// The rewarded video's ad unit has no setting in managerVars.
	public string rewardVideoID = "YOUR_REWARD_VIDEO_ID";
	public managerVars vars;
	BannerView bannerView;
	InterstitialAd interstitial;

	AdmobControl(){
		vars = Resources.Load<managerVars>("managerVarsContainer");
		bannerView = new BannerView(vars.adMobBannerID, AdSize.SmartBanner, (AdPosition)vars.bannerAdPoisiton);
		bannerView.LoadAd(new AdRequest.Builder().Build());
		requestInterstitial();
		RewardBasedVideoAd.Instance.OnAdRewarded += rewarded;
	}

	public void showBanner(){
		if(vars.bannerActive){
			bannerView.Show();
		}
	}

	public void hideBanner(){
		if(vars.bannerActive){
			bannerView.Hide();
		}
	}

	// An interstitial shows once, so the next one is loaded at once.
	public void showInterstitial(){
		if(vars.interstitialActive && interstitial.IsLoaded()){
			interstitial.Show();
			requestInterstitial();
		}
	}

	void requestInterstitial(){
		interstitial = new InterstitialAd(vars.adMobInterstitialID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void RequestRewardBasedVideo(){
		RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), rewardVideoID);
	}

	public bool isHaveReward(){
		return RewardBasedVideoAd.Instance.IsLoaded();
	}

	public void showRewardAdsVideo(){
		RewardBasedVideoAd.Instance.Show();
	}

	// setStar replaces the total, so the reward is added to it here.
	void rewarded(object sender, Reward reward){
		Camera.main.GetComponent<UI>().setStar(PlayerPrefs.GetInt("totalStars") + (int)reward.Amount);
		RequestRewardBasedVideo();
	}
}
