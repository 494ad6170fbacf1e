// Stand-in for Google Mobile Ads for Unity (GoogleMobileAds.Api), plain: an ad loads at once,
// and Show logs that it was shown, then raises OnAdClosed as the closing user would.
using System;
using UnityEngine;

namespace GoogleMobileAds
{
    internal static class Bos { }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string id;
        bool yuklendi;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { id = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            yuklendi = true;
            Debug.Log("Interstitial ad loaded: " + id);
        }
        public bool IsLoaded() { return yuklendi; }
        public void Show()
        {
            Debug.Log("Interstitial ad shown: " + id);
            yuklendi = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        public void Destroy() { yuklendi = false; }
    }
}
