namespace GoogleMobileAds.Api
{
    // The types of native ads.
    public enum NativeAdType
    {
        // A native ad format defined by a publisher through the DFP web interface.
        CustomTemplate
    }
}
