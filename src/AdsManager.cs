/*
 * Sets up Unity Ads and a Google banner and interstitial in Awake, and keeps the last awoken
 * instance in the static Instance. The show methods play an ad only when the matching one reports
 * ready or loaded. The exception is showBanner, which shows without checking. The interstitial is
 * loaded in Awake only.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Each scene builds its own AdsManager, so this points at the one from the latest load.
    /// </summary>
    public static AdsManager Instance;

    public string unityGameId;
    public string bannerId;
    public string interstitialId;

    BannerView banner;
    InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
        Advertisement.Initialize(unityGameId);
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest());
        banner = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest());
    }

    public void showBanner()
    {
        banner.Show();
    }

    public void ShowInterstitail()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
    }

    public void ShowRewardedUnityADS()
    {
        if (Advertisement.IsReady("rewardedVideo"))
            Advertisement.Show("rewardedVideo");
    }

    public void Levelcomplete()
    {
        if (Advertisement.IsReady())
            Advertisement.Show();
    }
}
