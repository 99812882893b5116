/*
 * Declares the internal callbacks that report each stage of an ad's life: loading or failing with
 * a message, opening, closing, leaving the app and rewarding an amount.
 */
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Basic ad listener interface.
    /// </summary>
    internal interface IAdListener
    {
        void FireRewardUser(int amount);

        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
