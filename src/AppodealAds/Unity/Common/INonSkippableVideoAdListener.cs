/*
 * Callbacks that report each stage of a non-skippable video ad, from loading or failing through
 * showing, finishing and closing.
 */
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Non skippable video listener interface.
    /// </summary>
    public interface INonSkippableVideoAdListener
    {
        void onNonSkippableVideoLoaded();

        void onNonSkippableVideoFailedToLoad();

        void onNonSkippableVideoShown();

        void onNonSkippableVideoFinished();

        void onNonSkippableVideoClosed();
    }
}
