/*
 * Callbacks that report each stage of a rewarded video ad; only the finished callback carries
 * data, a reward amount and name.
 */
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Rewarded video listener interface.
    /// </summary>
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();

        void onRewardedVideoFailedToLoad();

        void onRewardedVideoShown();

        void onRewardedVideoFinished(int amount, string name);

        void onRewardedVideoClosed();
    }
}
