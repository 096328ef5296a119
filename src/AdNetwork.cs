/*
 * Puts the ad SDKs behind one lazily made instance. The first use of Instance creates an AdMob
 * bottom banner, loads it and starts a Leadbolt session. The show and request calls check the
 * remove-ads preference first, so a bought removal stops new ads; hideBanner does not check it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdNetwork {

	// Placeholders: the studio's own AdMob ad unit ids and Leadbolt app key go here.
	const string admobBannerId = "ADMOB_BANNER_ID";
	const string admobInterstitialId = "ADMOB_INTERSTITIAL_ID";
	const string leadboltAppKey = "LEADBOLT_APP_KEY";

	private BannerView banner;

	private AdNetwork () {
		banner = new BannerView(admobBannerId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd(new AdRequest.Builder().Build());
		Leadbolt.Instance.startSession(leadboltAppKey);
	}

	private static AdNetwork _instance = null;

	public static AdNetwork Instance {
		get {
			if (_instance == null) {
				_instance = new AdNetwork();
			}
			return _instance;
		}
	}

	// Set once the player has bought the ads off (MainMenuScript.StoreSuccessfullEventListener).
	private bool adsRemoved () {
		// GetInt gives 0 for a missing key, so ads stay on until the preference is set to 1.
		return PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1;
	}

	public void showBanner () {
		if(!adsRemoved())
			banner.Show();
	}

	public void hideBanner () {
		banner.Hide();
	}

	public void showUnityAd () {
		if(!adsRemoved())
			Advertisement.Show();
	}

	public void requestAdmobInterstitial () {
		if(adsRemoved())
			return;
		InterstitialAd interstitial = new InterstitialAd(admobInterstitialId);
		// The ad shows as soon as it has loaded; the lambda captures the local interstitial.
		interstitial.OnAdLoaded += (sender, args) => interstitial.Show();
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void requestLeadbolt () {
		if(!adsRemoved())
			Leadbolt.Instance.requestAd();
	}
}
