/*
 * Lazily created singleton for Chartboost interstitials: requestChartboost initializes the SDK and
 * caches a default-location ad, and the handler registered in the constructor shows each cached
 * ad.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostCustomScript   {

    private ChartboostCustomScript()
    {
        // Subscribed only when _instance is first created, so each cache event triggers one show.
        Chartboost.didCacheInterstitial += CacheInterstitialHandler;
    }

    private static ChartboostCustomScript _instance = null;

    public static ChartboostCustomScript Instance {
        get {
            if (_instance == null) {
                _instance = new ChartboostCustomScript();
            }
            return _instance;
        }
    }

    public void initChartboost()
    {
        CBExternal.init();
    }

    public void requestChartboost()
    {
        initChartboost();
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public void CacheInterstitialHandler (CBLocation location )
    {
        Chartboost.showInterstitial (location);
    }
    
}
