/*
 * Client contract for an ad loader: LoadAd takes a request, and the outcome arrives through a
 * failure event or a custom-native-template-loaded event.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Client interface for AdLoader.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
 
        void LoadAd(AdRequest request);
    }
}
