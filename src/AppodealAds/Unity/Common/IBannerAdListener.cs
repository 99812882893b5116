namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Banner ad listener interface.
    /// </summary>
    public interface IBannerAdListener
    {
        /// <summary>
        /// None of these callbacks carries data; a load failure gives no reason.
        /// </summary>
        void onBannerLoaded();

        void onBannerFailedToLoad();

        void onBannerShown();

        void onBannerClicked();
    }
}
