namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Represents a native ad format defined dynamically by the publisher.
        /// </summary>
        CustomTemplate
    }
}
