namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a type of ad that can be requested in a custom reporting format.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom ad template type with unified ad asset formats.
        /// </summary>
        CustomTemplate,
    }
}
