// Stand-in for the Google Mobile Ads SDK, which can't run here: an ad loads at once, and what a
// banner or interstitial does is logged. The player closes an interstitial as soon as it shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build () {
                return new AdRequest ();
            }
        }
    }

    public enum AdSize { SmartBanner }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        AdPosition position;

        public event EventHandler OnAdLoaded;

        public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
            this.position = position;
        }

        public void LoadAd (AdRequest request) {
            OnAdLoaded?.Invoke (this, EventArgs.Empty);
        }

        public void Show () {
            Debug.Log ("Banner " + position + " shown");
        }

        public void Hide () {
            Debug.Log ("Banner " + position + " hidden");
        }

        public void Destroy () {
            Debug.Log ("Banner " + position + " destroyed");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler OnAdLoaded, OnAdClosed;

        public InterstitialAd (string adUnitId) {
        }

        public void LoadAd (AdRequest request) {
            loaded = true;
            OnAdLoaded?.Invoke (this, EventArgs.Empty);
        }

        public bool IsLoaded () {
            return loaded;
        }

        public void Show () {
            Debug.Log ("Interstitial shown");
            loaded = false;
            OnAdClosed?.Invoke (this, EventArgs.Empty);
        }

        public void Destroy () {
            loaded = false;
        }
    }
}
