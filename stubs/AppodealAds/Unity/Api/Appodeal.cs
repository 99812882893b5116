// Stand-in for the Appodeal ad SDK (the ad network cannot be had here), with only the members
// that AdToAppDemoGUI calls. Each video plays at once to its end; a banner is shown or hidden.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;
        public const int REWARDED_VIDEO = 128;
        public const int NON_SKIPPABLE_VIDEO = 256;

        static IRewardedVideoAdListener rewardedVideoListener;
        static IBannerAdListener bannerListener;
        static INonSkippableVideoAdListener nonSkippableVideoListener;

        public static void initialize(string appKey, int adTypes) => Debug.Log("Appodeal: initialized for ad types " + adTypes);

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => rewardedVideoListener = listener;

        public static void setBannerCallbacks(IBannerAdListener listener) => bannerListener = listener;

        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener) => nonSkippableVideoListener = listener;

        /// <summary>
        /// Unlike the Appodeal SDK, which needs a loaded ad and reports later as the user watches,
        /// this stub plays any video at once: shown, finished and closed all run before show
        /// returns.
        /// </summary>
        public static bool show(int adType)
        {
            switch (adType)
            {
                case REWARDED_VIDEO:
                    Debug.Log("Appodeal: rewarded video played");
                    rewardedVideoListener?.onRewardedVideoShown();
                    rewardedVideoListener?.onRewardedVideoFinished(1, "reward");
                    rewardedVideoListener?.onRewardedVideoClosed();
                    return true;
                case NON_SKIPPABLE_VIDEO:
                    Debug.Log("Appodeal: non-skippable video played");
                    nonSkippableVideoListener?.onNonSkippableVideoShown();
                    nonSkippableVideoListener?.onNonSkippableVideoFinished();
                    nonSkippableVideoListener?.onNonSkippableVideoClosed();
                    return true;
                case BANNER_BOTTOM:
                    Debug.Log("Appodeal: banner shown");
                    bannerListener?.onBannerShown();
                    return true;
            }
            return false;
        }

        public static void hide(int adType) => Debug.Log("Appodeal: banner hidden");
    }
}
