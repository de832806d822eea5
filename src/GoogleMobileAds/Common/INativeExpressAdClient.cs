using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required since C#'s event model requires publishers to
    // explicitly define every event.
    internal interface INativeExpressAdClient
    {
        // General callbacks.
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Only failures carry details; the other events use plain EventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Basic methods.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Takes the request alone; unit id, size and position come from CreateNativeExpressAdView.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
