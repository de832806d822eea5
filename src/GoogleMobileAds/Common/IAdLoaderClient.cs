/*
 * Ad loader contract: LoadAd takes an AdRequest, and events report a load failure or a loaded
 * custom native template.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        // General callbacks.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Basic methods.
        void LoadAd(AdRequest request);
    }
}
