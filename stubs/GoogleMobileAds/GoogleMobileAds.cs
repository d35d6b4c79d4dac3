// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): the ads it would show
// are logged instead. An interstitial is loaded after LoadAd; Show opens it and the user closes it at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
    public enum AdPosition { Top, Bottom }

    public class AdSize {
        public static readonly AdSize Banner = new AdSize("Banner"), SmartBanner = new AdSize("SmartBanner");
        readonly string name;

        AdSize(string name) {
            this.name = name;
        }

        public override string ToString() {
            return name;
        }
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class BannerView {
#pragma warning disable 67 // a banner here never loads, opens or closes by itself
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 67
        readonly string description;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            description = "banner (" + adSize + ", " + position + ")";
        }

        /// <summary>
        /// A banner here neither loads nor raises AdLoaded or AdFailedToLoad, whereas the real
        /// plug-in requests the ad and reports the result through those events.
        /// </summary>
        public void LoadAd(AdRequest request) {
        }

        public void Show() {
            Debug.Log("Google Mobile Ads: " + description + " shown");
        }

        public void Hide() {
            Debug.Log("Google Mobile Ads: " + description + " hidden");
        }

        public void Destroy() {
        }
    }

    public class InterstitialAd {
#pragma warning disable 67 // a load here never fails
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 67
        bool loaded;

        public InterstitialAd(string adUnitId) {
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
            if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void Show() {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Google Mobile Ads: interstitial shown");
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }

        public void Destroy() {
            loaded = false;
            Debug.Log("Google Mobile Ads: interstitial destroyed");
        }
    }
}
