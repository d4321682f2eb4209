using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Native client interface for native express ads.
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create an expressAdView with a pixel-based AdSize.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Create an expressAdView with a pixel-based AdSize at a certain point.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Load an ad.
        void LoadAd(AdRequest request);

        // Show the loaded ad.
        void ShowNativeExpressAdView();

        // Hide the loaded ad.
        void HideNativeExpressAdView();

        // Deallocate memory held by Native.
        void DestroyNativeExpressAdView();
    }
}
