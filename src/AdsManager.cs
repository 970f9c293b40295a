/*
 * Keeps a single ad object alive across scene loads and drives the ad clients through it. Awake
 * creates and loads the top banner and the interstitial once; the native views are built fresh on
 * each show and torn down on request. The pause and fail calls show the interstitial only if one
 * is loaded, then request the next. A later copy, made when its scene loads again, destroys itself
 * before it touches any client.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The game's one ad manager, kept across scenes: the banner at the top, the large and medium
/// native views and the interstitial, all through the ad SDK's clients.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public string bannerId;
    public string interstitialId;
    public string nativeLargeId;
    public string nativeMediumId;

    public IBannerClient banner;
    public IInterstitialClient interstitial;
    public INativeExpressAdClient nativeLarge;
    public INativeExpressAdClient nativeMedium;

    void Awake()
    {
        // The loading scene is loaded again from the gameplay's home button; its copy goes.
        if (Instance != null)
        {
            // Without this return the copy would overwrite Instance and build a second set of
            // clients before it is removed.
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        banner = new AdViewClient();
        banner.CreateBannerView(bannerId, new AdSize(320, 50), AdPosition.Top);
        banner.LoadAd(new AdRequest());

        interstitial = new AdViewClient();
        interstitial.CreateInterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowBannerAtTop()
    {
        banner.ShowBannerView();
    }

    public void HideBanner()
    {
        banner.HideBannerView();
    }

    /// <summary>
    /// Any old view is destroyed before the new one is made, so repeated calls leave at most one
    /// live view in each slot.
    /// </summary>
    INativeExpressAdClient showNative(INativeExpressAdClient old, string id, AdSize size, AdPosition position)
    {
        if (old != null)
            old.DestroyNativeExpressAdView();
        INativeExpressAdClient native = new AdViewClient();
        native.CreateNativeExpressAdView(id, size, position);
        native.LoadAd(new AdRequest());
        native.ShowNativeExpressAdView();
        return native;
    }

    public void nativeaddLarge()
    {
        nativeLarge = showNative(nativeLarge, nativeLargeId, new AdSize(320, 300), AdPosition.Center);
    }

    public void nativeaddmedium()
    {
        nativeMedium = showNative(nativeMedium, nativeMediumId, new AdSize(320, 150), AdPosition.Bottom);
    }

    public void Nativealargedestroy()
    {
        if (nativeLarge != null)
            nativeLarge.DestroyNativeExpressAdView();
        // Clearing the field lets a later showNative or a second destroy call skip a view that is
        // already gone.
        nativeLarge = null;
    }

    public void Nativeamediumdestroy()
    {
        if (nativeMedium != null)
            nativeMedium.DestroyNativeExpressAdView();
        nativeMedium = null;
    }

    void showInterstitial()
    {
        if (interstitial.IsLoaded())
            interstitial.ShowInterstitial();
        // A new ad is requested whether or not one was shown, so the next pause or fail has one
        // ready.
        interstitial.LoadAd(new AdRequest());
    }

    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
    {
        showInterstitial();
    }

    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
    {
        showInterstitial();
    }
}
