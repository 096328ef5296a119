// Plain stand-ins for the ad SDKs (Chartboost, Leadbolt's AppTracker, AdMob, Unity Ads) and for the
// studio's Android plug-in AGameUtils: they print what they would show; a cached ad is ready at once.
using System;

namespace ChartboostSDK {

	public class CBLocation {
		string name;
		public static CBLocation Default = new CBLocation { name = "Default" };
		public override string ToString () { return name; }
	}

	public static class CBExternal {
		public static void init () { Console.WriteLine("[ads] Chartboost initialized"); }
	}

	public static class Chartboost {
		public static event Action<CBLocation> didCacheInterstitial;
		public static void cacheInterstitial (CBLocation location) {
			if (didCacheInterstitial != null)
				didCacheInterstitial(location);
		}
		public static void showInterstitial (CBLocation location) { Console.WriteLine("[ads] Chartboost interstitial shown at " + location); }
	}
}

namespace AppTrackerUnitySDK {

	public static class AppTrackerAndroid {
		public static event Action<string> onModuleCachedEvent;
		public static void initializeAppTracker () { Console.WriteLine("[ads] Leadbolt initialized"); }
		public static void startSession (string appKey) { Console.WriteLine("[ads] Leadbolt session started for " + appKey); }
		public static void loadModuleToCache (string placement) {
			if (onModuleCachedEvent != null)
				onModuleCachedEvent(placement);
		}
		public static void loadModule (string placement) { Console.WriteLine("[ads] Leadbolt " + placement + " shown"); }
	}
}

namespace GoogleMobileAds.Api {

	public enum AdSize { Banner }
	public enum AdPosition { Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class BannerView {
		public BannerView (string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd (AdRequest request) { Console.WriteLine("[ads] AdMob banner loaded"); }
		public void Show () { Console.WriteLine("[ads] AdMob banner shown"); }
		public void Hide () { Console.WriteLine("[ads] AdMob banner hidden"); }
	}

	public class InterstitialAd {
		public event EventHandler<EventArgs> OnAdLoaded;
		public InterstitialAd (string adUnitId) { }
		/// <summary>
		/// OnAdLoaded fires inside LoadAd here, so requestAdmobInterstitial shows the ad at once;
		/// the Google Mobile Ads SDK raises it later, after a network load.
		/// </summary>
		public void LoadAd (AdRequest request) {
			Console.WriteLine("[ads] AdMob interstitial loaded");
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}
		public void Show () { Console.WriteLine("[ads] AdMob interstitial shown"); }
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static void Show () { Console.WriteLine("[ads] Unity Ads video shown"); }
	}
}

public static class AGameUtils {
	public static void moreAppsLink () { Console.WriteLine("[AGameUtils] moreAppsLink"); }
}
