namespace GoogleMobileAds.Common
{
    using UnityEngine;

    /// <summary>
    /// Represents the mobile ads client containing the application level logic.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the mobile ads SDK with the specified application ID.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the application volume of the sound played by the ad.
        /// </summary>
        /// <param name="volume">Volume level using a logarithmic scale. 0.5 will
        /// be half as loud. 2.0 will be twice as loud.</param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets the application muted status of the sound played by the ad.
        /// </summary>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets whether your game should pause when your application goes to the
        /// background on iOS. The default value is true.
        ///
        /// Toggling to false has the practical effect of setting
        /// FullScreenAdViewController.modalPresentationStyle = UIModalPresentationOverFullScreen;
        ///
        /// WARNING: Setting iOSAppPauseOnBackground = false can cause unexpected problems with
        /// your app in the future regarding resource management and UIViewController presentation
        /// and dismissal. This setter is not intended as a general workaround, but for cases where
        /// you have specific knowledge that UIModalPresentationOverFullScreen is truly what you need.
        /// </summary>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
