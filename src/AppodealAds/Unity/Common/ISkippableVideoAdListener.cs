/*
 * Callbacks that report each stage of a skippable video ad, from loading or failing through
 * showing, finishing and closing.
 */
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Skippable video listener interface.
    /// </summary>
    public interface ISkippableVideoAdListener
    {
        void onSkippableVideoLoaded();

        void onSkippableVideoFailedToLoad();

        void onSkippableVideoShown();

        void onSkippableVideoFinished();

        void onSkippableVideoClosed();
    }
}
