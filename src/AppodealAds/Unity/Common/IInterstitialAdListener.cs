/*
 * Callbacks that report each stage of an interstitial ad, from loading or failing through showing,
 * closing and clicks.
 */
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Interstitial ad listener interface.
    /// </summary>
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();

        void onInterstitialFailedToLoad();

        void onInterstitialShown();

        void onInterstitialClosed();

        void onInterstitialClicked();
    }
}
