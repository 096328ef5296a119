/*
 * Lazily created singleton for the AppTracker Android SDK, initialized on first access; after
 * startSession, requestAd caches the "inapp" module and ModuleCachedHandler loads it once cached.
 */
using UnityEngine;
using AppTrackerUnitySDK;

public class Leadbolt {

    private Leadbolt()
    {
        AppTrackerAndroid.initializeAppTracker();
    }

    private static Leadbolt _instance = null;
    
    public static Leadbolt Instance {
        get {
            if (_instance == null) {
                _instance = new Leadbolt();
            }
            return _instance;
        }
    }

    public void startSession(string apptrackerId)
    {
        AppTrackerAndroid.startSession(apptrackerId);
        // Each call adds another subscription, so repeated sessions load the module repeatedly per
        // cache event.
        AppTrackerAndroid.onModuleCachedEvent += ModuleCachedHandler;
    }

    public void requestAd()
    {
        AppTrackerAndroid.loadModuleToCache("inapp");
    }

    public void showAd()
    {
        // Loads immediately, without waiting for requestAd's caching.
        AppTrackerAndroid.loadModule("inapp");
    }

    public void ModuleCachedHandler(string message)
    {
        Debug.Log ("ModuleCache: " + message);
        AppTrackerAndroid.loadModule("inapp");
    }


}
