// Stand-in for the Unity Ads helper and its settings asset (an ad service, not rebuilt): a video
// is logged instead of shown, and always plays to its end.
using System;
using UnityEngine;

public class UnityAdsSettings : UnityEngine.Object {
    public string androidGameId;
    public string iosGameId;
}

public static class UnityAdsHelper {
    public static Action onFinished, onSkipped;
    static bool initialized;

    public static void Initialize() {
        UnityAdsSettings settings = (UnityAdsSettings)Resources.Load("UnityAdsSettings");
        if (settings == null) return;
        initialized = true;
        Debug.Log("Unity Ads: initialized with game id " + settings.androidGameId);
    }

    public static bool IsReady(string zone) {
        return initialized;
    }

    public static void ShowAd(string zone) {
        if (!initialized) return;
        Debug.Log("Unity Ads: " + zone + " video played to its end");
        if (onFinished != null) onFinished();
    }
}
