using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour {
    #region Common

    public delegate void OnVideoFinished();

    private static AdsController instance;

    public bool smartBanner = false;

    public string topBannerUnitIdAndroid;
    public string topBannerUnitIdIOS;
    private BannerView topBanner;

    public string largeBannerUnitIdAndroid;
    public string largeBannerUnitIdIOS;
    private InterstitialAd largeBanner;

    public OnVideoFinished onVideoFinished;

    private bool showing                            = false;

    // Defines, when this ad should be shown

    [HideInInspector]
    public List<string> scenesList;
    [HideInInspector]
    public List<bool> showAds;
    [HideInInspector]
    public List<bool> showTopBanner;
    private int currentScene;

    private bool requestLargeBanner                   = false;

    // Console

    public Text      console;

    private bool quitting = false;

    public static AdsController Instance() {
        if (instance == null) {
            GameObject go = new GameObject("AdsController");
            instance = go.AddComponent<AdsController>();
        }
        return instance;
    }
    
    private void Awake() {
	    // First we check if there are any other instances conflicting
        if(instance != null && instance != this) {         
            // If that is the case, we destroy other instances
            DestroyImmediate(gameObject); 
            return;
        }
            
	    // Here we save our singleton instance
	    instance = this;
	    
	    // Furthermore we make sure that we don't destroy between scenes (this is optional)
	    DontDestroyOnLoad(instance.gameObject);

        // Now back to normal

        if (useTopBanner == true) {
            ShowTopBanner();
        }

        if (useLargeBanners == true) {
            InitLargeBanner();
        }

        Log("Awake");
    }

    public void InitializeTopBanner() {
        if (topBanner != null) {
            Log("Destroying top banner");

            topBanner.Destroy();
        }

#if UNITY_IOS
        string adUnitId = topBannerUnitIdIOS;
#else
        string adUnitId = topBannerUnitIdAndroid;
#endif

        AdPosition pos;

        if (atTop == true) {
            pos = AdPosition.Top;
        } else {
            pos = AdPosition.Bottom;
        }

        if (smartBanner == true) {
            topBanner = new BannerView(adUnitId, AdSize.SmartBanner, pos);        
        } else {
            topBanner = new BannerView(adUnitId, AdSize.Banner, pos);        
        }

        AdRequest request = new AdRequest.Builder().Build();
        topBanner.LoadAd(request);

        topBanner.AdLoaded += TopBannerLoaded;
        topBanner.AdOpened += TopBannerOpened;
        topBanner.AdFailedToLoad += TopBannerFailedToLoad;
        topBanner.AdClosed += TopBannerClosed;
    }

    public void TopBannerLoaded(object sender, System.EventArgs args) {
        Log("Banner loaded");       
        if (currentScene < showTopBanner.Count) {
            if (showTopBanner[currentScene] == true) {
                ShowTopBanner();
            } else {
                HideTopBanner();
            }
        } else {
            topBanner.Show();
        }
    }

    public void TopBannerOpened(object sender, System.EventArgs args) {

    }

    public void TopBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        ShowTopBanner();
    }

    public void TopBannerClosed(object sender, System.EventArgs args) {
        ShowTopBanner();
    }

    public void ShowTopBanner() {
        if (topBanner == null) {
            InitializeTopBanner();
        }
        topBanner.Show();
    }

    public void HideTopBanner() {
        if (topBanner == null) {
            InitializeTopBanner();
        }
        topBanner.Hide();
    }
    #endregion // Common

    #region Large Banner
    public void InitLargeBanner() {
        if (largeBanner != null) {
            largeBanner.Destroy();
        }

#if UNITY_IOS
        string adUnitId = largeBannerUnitIdIOS;
#else
        string adUnitId = largeBannerUnitIdAndroid;
#endif

        largeBanner = new InterstitialAd(adUnitId);      

        largeBanner.AdLoaded += LargeBannerLoaded;
        largeBanner.AdOpened += LargeBannerOpened;
        largeBanner.AdFailedToLoad += LargeBannerFailedToLoad;
        largeBanner.AdClosed += LargeBannerClosed;

        RequestLargeBanner();
    }

    public void RequestLargeBanner() {
        requestLargeBanner                      = false;

        if (largeBanner == null) {
            return;
        }

        Log("Requesting large banner");

		AdRequest request                           = new AdRequest.Builder().Build();
        largeBanner.LoadAd(request);
    }

    public void TryToShowLargeBanner(){
        Log("TryToShowLargeBanner " + showing + " " + UnityAdsHelper.IsReady(unityAdsDefaultZone) + " " + (largeBanner != null));
        if (showing == true) {
            return;
        }

        bool shown = false;

        // U meli

        if (useUnityAds == true && unityNow == true) {
		    if (UnityAdsHelper.IsReady(unityAdsDefaultZone) == true) {
                showing = true;

                UnityAdsHelper.onFinished = BannerClosed;
                UnityAdsHelper.onSkipped = BannerClosed;

                UnityAdsHelper.ShowAd(unityAdsDefaultZone);

                unityNow = false;

                return;
            }
        }

        // AdMob

        if (largeBanner != null) {
            shown = false;

			if (largeBanner.IsLoaded() == true) {
                showing = true;
                largeBanner.Show();
                shown = true;

                unityNow = true;
            }
        } else {
            unityNow = true;
        }

        // U nije

        if (useUnityAds == true && shown == false) {
            if (UnityAdsHelper.IsReady(unityAdsDefaultZone) == true) {
                showing = true;

                UnityAdsHelper.onFinished = BannerClosed;
                UnityAdsHelper.onSkipped = BannerClosed;

                UnityAdsHelper.ShowAd(unityAdsDefaultZone);

                unityNow = false;

                return;
            }
        }
    }

    public void LargeBannerLoaded(object sender, System.EventArgs args) {
        Log("Large banner loaded");
    }

    public void LargeBannerOpened(object sender, System.EventArgs args) {

    }

    public void LargeBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        requestLargeBanner = true;
    }

    public void LargeBannerClosed(object sender, System.EventArgs args) {
        showing = false;
        requestLargeBanner = true;
    }

#endregion // Large Banner

#region Video

    public void TryToShowVideoBanner() {
        if (showing == true) {
            return;
        }

        if (useUnityAds == true && UnityAdsHelper.IsReady(unityAdsRewardedZone) == true) {
            showing = true;

            UnityAdsHelper.onFinished = VideoFinished;
            UnityAdsHelper.onSkipped = BannerClosed;

            UnityAdsHelper.ShowAd(unityAdsRewardedZone);

            return;
        }
    }

    public void VideoFinished() {
        Log("Video finished");
        showing = false;

        if (onVideoFinished != null) {
            onVideoFinished();
        }
    }

    public void BannerClosed() {
        showing = false;
    }


    public void TryToShowVideoBannerSkipable() {
        if (showing == true) {
            return;
        }

        if (useUnityAds == true) {
            if (UnityAdsHelper.IsReady(unityAdsDefaultZone) == true) {
                showing = true;

                UnityAdsHelper.onFinished = BannerClosed;
                UnityAdsHelper.onSkipped = BannerClosed;

                UnityAdsHelper.ShowAd(unityAdsDefaultZone);

                unityNow = false;

                return;
            }
        }
    }

#endregion // Video

    #region Unity ADs
    private bool useUnityAds                        = true;

    public int unityAdsGameID                       = 0;

    public string unityAdsDefaultZone               = "defaultZone";
    public string unityAdsRewardedZone              = "rewardedVideoZone";

    void Start() {
        Log("Start");
        UnityAdsSettings ads = (UnityAdsSettings)Resources.Load("UnityAdsSettings");
		if (ads == null) {
			Debug.LogWarning("Failed to initialize Unity Ads. Settings file not found.");
			return;
		}
		ads.androidGameId = unityAdsGameID.ToString();
		ads.iosGameId = unityAdsGameID.ToString();
        UnityAdsHelper.Initialize();
    }

    #endregion

    void Update() {
        if (Input.GetKey(KeyCode.Escape)) {
        }

        if (requestLargeBanner == true) {
            InitLargeBanner();
        }
    }

    public bool atTop = true;
    public bool useTopBanner = true;
    public bool useLargeBanners = true;
    
    [HideInInspector]
    public bool showAdsOnLoad                       = true;

    void OnDestroy() {
        Log("Destroying banner");
        if (topBanner != null) {
            topBanner.Destroy();
        }

        if (largeBanner != null) {
            largeBanner.Destroy();
        }
    }

    void OnLevelWasLoaded(int level) {
        currentScene = level;
        onVideoFinished = null;

        Log("Level loaded " + level + " " + showAdsOnLoad + " " + (level < showAds.Count && showAds[level]));

        if (level < showAds.Count) {
            if (showTopBanner[level] == true) {
                ShowTopBanner();
            } else {
                HideTopBanner();
            }
        }
        
        if (showAdsOnLoad == false) {
            return;
        }

        if (level < showAds.Count && showAds[level] == false) {
            return;
        }

        TryToShowLargeBanner();
    }

    private bool unityNow = true;

    public void Log(string str) {
        if (console != null) {
            console.text += " " + str + "\n";
        }
        Debug.Log(str);
    }

    void OnApplicationQuit() {
        if (quitting == false) {
            Application.CancelQuit();

            if (coroutineRunning == false) {
                StartCoroutine(DelayedQuit());
            }
        }
    }

    private bool coroutineRunning = false;

    IEnumerator DelayedQuit() {
        coroutineRunning = true;

        TryToShowVideoBanner();

        yield return new WaitForSeconds(1.0f);

        quitting = true;
        Application.Quit();
    }



}
