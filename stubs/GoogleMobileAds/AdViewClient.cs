// Stands in for the ad SDK's native side: no ad network, one client a view that keeps the view's
// state and prints each change, so the host's output shows the ads.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public class AdViewClient : IBannerClient, IInterstitialClient, INativeExpressAdClient
    {
#pragma warning disable 67
        public event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// These events are never raised in this stub, so no load ever fails here, unlike the SDK,
        /// where loads can fail.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnAdOpening;

        public event EventHandler<EventArgs> OnAdClosed;

        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 67

        public string kind, place;
        public bool loaded, shown;

        void Create(string kind, string adUnitId, AdSize size, string place)
        {
            this.kind = kind;
            this.place = place;
            Log("made for unit '" + adUnitId + "'" + (size == null ? "" : ", " + size));
        }

        void Log(string change) => Debug.Log("Ad: " + kind + (place == null ? "" : " at " + place) + " " + change);

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => Create("banner", adUnitId, adSize, position.ToString());

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) => Create("banner", adUnitId, adSize, x + "," + y);

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) => Create("native", adUnitId, adSize, position.ToString());

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y) => Create("native", adUnitId, adSize, x + "," + y);

        public void CreateInterstitialAd(string adUnitId) => Create("interstitial", adUnitId, null, null);

        /// <summary>
        /// Loading finishes at once and raises OnAdLoaded synchronously, with no network request,
        /// whereas the SDK loads asynchronously.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Log("loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        void Show(bool value)
        {
            shown = value;
            Log(value ? "shown" : "hidden");
        }

        public void ShowBannerView() => Show(true);

        public void HideBannerView() => Show(false);

        public void ShowNativeExpressAdView() => Show(true);

        public void HideNativeExpressAdView() => Show(false);

        public void ShowInterstitial()
        {
            Show(true);
            loaded = false;
        }

        void Destroy()
        {
            shown = false;
            Log("destroyed");
        }

        public void DestroyBannerView() => Destroy();

        public void DestroyNativeExpressAdView() => Destroy();

        public void DestroyInterstitial() => Destroy();
    }
}
