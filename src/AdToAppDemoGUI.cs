/*
 * Registers itself with Appodeal as the listener for all three ad types, then initializes the SDK
 * for them in Awake; the Show and Remove methods pass straight to Appodeal. The results come back
 * through the callbacks: a finished rewarded video goes either to TrialRacingGameplayDirector or
 * to NewGarageDirector, a banner click to the garage, and a finished non-skippable video to
 * NewPersistentPlayerData. Load, show and close callbacks do nothing.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// Shows the ads and hands each ad result on. A finished rewarded video cuts the race time when the
/// gameplay menu asked for it and opens the garage's prize otherwise.
/// </summary>
public class AdToAppDemoGUI : MonoBehaviour, IRewardedVideoAdListener, IBannerAdListener, INonSkippableVideoAdListener {
	public string appKey = "APPODEAL_APP_KEY_PLACEHOLDER";

	public static AdToAppDemoGUI Instance { get; private set; }

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);

		Appodeal.setRewardedVideoCallbacks(this);
		Appodeal.setBannerCallbacks(this);
		Appodeal.setNonSkippableVideoCallbacks(this);
		Appodeal.initialize(appKey, Appodeal.REWARDED_VIDEO | Appodeal.BANNER | Appodeal.NON_SKIPPABLE_VIDEO);
	}

	public void ShowRewarded() {
		Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	public void ShowVideo() {
		Appodeal.show(Appodeal.NON_SKIPPABLE_VIDEO);
	}

	public void ShowBanner() {
		// Shows the banner at the bottom, while RemoveBanner hides by the general BANNER type.
		Appodeal.show(Appodeal.BANNER_BOTTOM);
	}

	public void RemoveBanner() {
		Appodeal.hide(Appodeal.BANNER);
	}

	// Rewarded video
	public void onRewardedVideoLoaded() {
	}

	public void onRewardedVideoFailedToLoad() {
	}

	public void onRewardedVideoShown() {
	}

	public void onRewardedVideoFinished(int amount, string name) {
		GameMenusDirectorScript menus = GameMenusDirectorScript.Instance;
		if (menus != null && menus.needToDropFewSeconds) {
			// The flag is cleared before the time is cut, so each request uses up only one video.
			menus.needToDropFewSeconds = false;
			TrialRacingGameplayDirector.Instance.DropFewSecondsTriggered();
		} else {
			// Every finished rewarded video without the gameplay request goes to the garage's
			// prize.
			NewGarageDirector.Instance.SDKRewardAd();
		}
	}

	public void onRewardedVideoClosed() {
	}

	// Banner
	public void onBannerLoaded() {
	}

	public void onBannerFailedToLoad() {
	}

	public void onBannerShown() {
	}

	public void onBannerClicked() {
		NewGarageDirector.Instance.SDKRewardBanner();
	}

	// Non skippable video
	public void onNonSkippableVideoLoaded() {
	}

	public void onNonSkippableVideoFailedToLoad() {
	}

	public void onNonSkippableVideoShown() {
	}

	public void onNonSkippableVideoFinished() {
		NewPersistentPlayerData.Instance.RewardPlayerWithUnskippableAd();
	}

	public void onNonSkippableVideoClosed() {
	}
}
