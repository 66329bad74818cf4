namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The types of native ads that can be requested using the AdLoader.  This enum
    /// is used with the AdLoader.AdTypes property.
    ///
    /// See http://developers.google.com/admob/unity/nativeads for specific information.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Only member, so it is also the default value of this enum.
        /// </summary>
        CustomTemplate
    };

}
