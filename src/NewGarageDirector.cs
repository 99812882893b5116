/*
 * Runs the garage screen of a racing game. It shows the player's cash and lets the player change
 * the car's looks and stats, unlock and launch missions, buy ad removal and open a reward box.
 * Each tap handler switches UI containers on or off, reads or writes player state through
 * NewPersistentPlayerData, and re-applies the changed part to theCar through Ta4kaTuning.
 * Purchases take two taps: a tap on a locked item stores what to buy in a private field and opens
 * a price dialog, and a later confirm tap spends the cash and hides the lock. If a Buy call
 * returns false, the prize box screen opens instead. Start syncs locks, checkmarks, stat bars,
 * cameras and two chains of tutorial hints with saved data, and the hint chains advance through
 * PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class NewGarageDirector : MonoBehaviour {
	//main
	public Text cashIndicatorText;
	public GameObject removeAdsButton;
	public GameObject inappShopContainer;
	public GameObject prizeBoxButton;
	public GameObject surprizeContainer;
	public GameObject missionTypePickContainer;
	public GameObject timeRacingMissionPickContainer;
	public GameObject radarRacingMissionPickContainer;
	public GameObject trialRacingMissionPickContainer;
	public GameObject carStatsUpgradeConfirmContainer;
	public Text carStatsUpgradePriceText;
	public GameObject timeRacingMissionPickMissionsContainer;
	public GameObject timeRacingMissionUnlockConfirmContainer;
	public Text timeRacingMissionUnlockPriceText;
	public GameObject radarRacingMissionPickMissionsContainer;
	public GameObject radarRacingMissionUnlockConfirmContainer;
	public Text radarRacingMissionUnlockPriceText;
	public GameObject trialRacingMissionPickMissionsContainer;
	public GameObject trialRacingMissionUnlockConfirmContainer;
	public Text trialRacingMissionUnlockPriceText;
	/// <summary>
	/// initColorLocks walks colour numbers 1 to 8 for each part, so every lock array needs at least
	/// eight entries. Colour n is at index n - 1 and colour 0 has no slot. Locks are only ever
	/// hidden here, never shown again.
	/// </summary>
	public GameObject[] glassColorLocks;
	public GameObject[] wheelsColorLocks;
	public GameObject[] bodyColorLocks;
	public GameObject[] backHeadlampsColorLocks;
	public GameObject[] frontHeadlampsColorLocks;
	/// <summary>
	/// Checkmarks are indexed directly by the picked value starting at 0. Colour n sits at index n
	/// here but at n - 1 in the matching lock array.
	/// </summary>
	public GameObject[] glassColorChecks;
	public GameObject[] wheelsColorChecks;
	public GameObject[] bodyColorChecks;
	public GameObject[] backHeadlampsColorChecks;
	public GameObject[] frontHeadlampsColorChecks;
	/// <summary>
	/// Suspension uses the same scheme with numbers 1 to 4: each lock is at n - 1 and each check is
	/// at the picked index as is.
	/// </summary>
	public GameObject[] frontDampLocks;
	public GameObject[] backDampLocks;
	public GameObject[] frontDampChecks;
	public GameObject[] backDampChecks;
	/// <summary>
	/// Wheel locks cover wheel numbers 1 to 4 at index n - 1. wheelsChecks is indexed by the picked
	/// wheel value unchanged.
	/// </summary>
	public GameObject[] wheelsLocks;
	public GameObject[] wheelsChecks;
	/// <summary>
	/// Mission locks cover indexes 1 to 4 of each mission type at position n - 1, so mission 0 of a
	/// type has no lock object. The unlock confirm handlers use the same offset when they hide a
	/// lock.
	/// </summary>
	public GameObject[] timeRacingMissionLocks;
	public GameObject[] radarRacingMissionLocks;
	public GameObject[] trialRacingMissionLocks;
	/// <summary>
	/// Hidden once free ride is opened, either by initRacingMissionLocks at start or right after
	/// the share call in TapOnPickFreeRideMission.
	/// </summary>
	public GameObject freeRideMissionLock;
	/// <summary>
	/// Each plus button is hidden when its stat reaches exactly 100. That is the value at which the
	/// matching TapOnCar...Plus handler stops opening the price dialog.
	/// </summary>
	public GameObject carUpgradeSpeedPlusButton;
	public GameObject carUpgradeAccelPlusButton;
	public GameObject carUpgradeBreakPlusButton;
	public GameObject carUpgradeTractionPlusButton;
	/// <summary>
	/// Full size of the speed bar, captured once in initCarStats before any bar is resized. All
	/// four stat bars are scaled against this width as stat / 100, so they share the speed bar's
	/// full width.
	/// </summary>
	private Vector2 carStatsIndicatorOriginalSize;
	public Image carStatSpeedIndicatorRect;
	public Image carStatAccelIndicatorRect;
	public Image carStatBreakIndicatorRect;
	public Image carStatTractionIndicatorRect;
	/// <summary>
	/// The closed prize box and six prize panels. A reset shows the box and hides every prize, and
	/// OpenPrize then reveals one of prize1 to prize5.
	/// </summary>
	public GameObject prizeBox;
	public GameObject prize1;
	public GameObject prize2;
	public GameObject prize3;
	public GameObject prize4;
	public GameObject prize5;
	public GameObject prize6;
	/// <summary>
	/// Shown in the same call that starts loading a gameplay scene.
	/// </summary>
	public GameObject loadingContainer;
	/// <summary>
	/// Upgrade menus nest. The button opens menu 1, which leads to the stats panel or to menu 2.
	/// Menu 2 leads to the wheels, colour or suspension panel, and each back handler undoes exactly
	/// one step.
	/// </summary>
	public GameObject upgradeCarButton;
	public GameObject upgradeCarMenu1Container;
	public GameObject upgradeCarMenu2Container;
	public GameObject setVisualsWheelsContainer;
	public GameObject setVisualsColorContainer;
	public GameObject setVisualsDampContainer;
	public GameObject setStatsContainer;

	/// <summary>
	/// Start assigns Instance, not Awake. Until this object's Start has run, Instance is unset or
	/// still refers to an earlier garage object.
	/// </summary>
	public static NewGarageDirector Instance {get; private set;}
	/// <summary>
	/// Seven cameras frame different parts of the car. The SetCameraTo methods keep exactly one of
	/// them enabled with its GameObject active.
	/// </summary>
	public Camera mainCamera;
	public Camera wheelsAndFrontDampCamera;
	public Camera backDampCamera;
	public Camera glassColorCamera;
	public Camera bodyColorCamera;
	public Camera backHeadlampsCamera;
	public Camera frontHeadlampsCamera;

	//shop
	public void TapOnRemoveAds() {
		// Opens the in-app shop. The remove-ads button is hidden while the shop is open, but only
		// when ads are still on; with ads off the button stays as Start left it.
		inappShopContainer.SetActive (true);
		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (false);
		}
	}

	/// <summary>
	/// Closes the shop and brings the remove-ads button back unless ads were already removed.
	/// </summary>
	public void TapOnBackInInappShop() {
		inappShopContainer.SetActive (false);
		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (true);
		}
	}

	/// <summary>
	/// Resets the surprise screen to a closed box with every prize hidden. Every purchase confirm
	/// handler also calls this when its Buy call returns false, so the screen opens over any dialog
	/// left up.
	/// </summary>
	public void TapOnPrizeBox() {
		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (false);
		}
		prizeBoxButton.SetActive (false);
		surprizeContainer.SetActive (true);
		prizeBox.SetActive (true);
		prize1.SetActive (false);
		prize2.SetActive (false);
		prize3.SetActive (false);
		prize4.SetActive (false);
		prize5.SetActive (false);
		prize6.SetActive (false);
	}

	/// <summary>
	/// Leaves the surprise screen without resetting the prize panels. TapOnPrizeBox or
	/// TapOnOpenPrizeBox reset them on the next visit.
	/// </summary>
	public void TapOnBackInSurprizeContainer() {
		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (true);
		}
		prizeBoxButton.SetActive (true);
		surprizeContainer.SetActive (false);
	}

	//MissionTypePick
	public void TapOnStartButton() {
		// Opening the mission picker hides the first hint chain. If the second chain is showing
		// image 7, it advances to image 8 and saves progress 1.
		missionTypePickContainer.SetActive (true);
		if (hintsContainer.activeSelf) {
			hintsContainer.SetActive (false);
		}
		if (hintsContainer2.activeSelf) {
			if (hintImage7.activeSelf) {
				hintImage7.SetActive (false);
				hintImage8.SetActive (true);

				PlayerPrefs.SetInt ("GarageHints2Progress", 1);
				PlayerPrefs.Save ();
			}
		}
	}

	/// <summary>
	/// Going back re-shows the first hint chain while GarageHintsDone is still 0. The second
	/// chain's image falls back from 8 to 7, while the saved progress stays at 1.
	/// </summary>
	public void TapOnBackInMissionTypePickContainer() {
		missionTypePickContainer.SetActive (false);
		if (PlayerPrefs.GetInt ("GarageHintsDone") == 0) {
			hintsContainer.SetActive (true);
		}

		if (hintsContainer2.activeSelf) {
			hintImage8.SetActive (false);
			hintImage7.SetActive (true);
		}
	}

	/// <summary>
	/// Opens the time racing list with the mission grid showing and the unlock dialog closed,
	/// whatever state the dialog was left in. Hint image 8 moves to image 9 and progress 2 is
	/// saved.
	/// </summary>
	public void TapOnPickTimeRacingMissions() {
		missionTypePickContainer.SetActive (false);
		timeRacingMissionPickContainer.SetActive (true);
		timeRacingMissionPickMissionsContainer.SetActive (true);
		timeRacingMissionUnlockConfirmContainer.SetActive (false);

		if (hintsContainer2.activeSelf) {
			if (hintImage8.activeSelf) {
				hintImage8.SetActive (false);
				hintImage9.SetActive (true);

				PlayerPrefs.SetInt ("GarageHints2Progress", 2);
				PlayerPrefs.Save ();
			}
		}
	}

	/// <summary>
	/// Back from time racing rolls the hint image from 9 to 8 and leaves the saved progress
	/// unchanged.
	/// </summary>
	public void TapOnBackInPickTimeRacingMissions() {
		missionTypePickContainer.SetActive (true);
		timeRacingMissionPickContainer.SetActive (false);

		if (hintsContainer2.activeSelf) {
			hintImage9.SetActive (false);
			hintImage8.SetActive (true);
		}
	}

	/// <summary>
	/// Same screen switch as time racing, without any hint handling.
	/// </summary>
	public void TapOnPickRadarRacingMissions() {
		missionTypePickContainer.SetActive (false);
		radarRacingMissionPickContainer.SetActive (true);
		radarRacingMissionPickMissionsContainer.SetActive (true);
		radarRacingMissionUnlockConfirmContainer.SetActive (false);
	}

	public void TapOnBackInPickRadarRacingMissions() {
		missionTypePickContainer.SetActive (true);
		radarRacingMissionPickContainer.SetActive (false);
	}

	public void TapOnPickTrialRacingMissions() {
		missionTypePickContainer.SetActive (false);
		trialRacingMissionPickContainer.SetActive (true);
		trialRacingMissionPickMissionsContainer.SetActive (true);
		trialRacingMissionUnlockConfirmContainer.SetActive (false);
	}

	public void TapOnBackInPickTrialRacingMissions() {
		missionTypePickContainer.SetActive (true);
		trialRacingMissionPickContainer.SetActive (false);
	}

	public GameObject freeRideMissionPickContainer;
	public GameObject freeRideMissionPickMissionsContainer;
	public GameObject freeRideMissionUnlockConfirmContainer;

	/// <summary>
	/// A closed free ride mission opens on the first tap: the share call runs, then the mission is
	/// marked opened and its lock hidden. No result of the share call is checked. The mission list
	/// itself appears only on a later tap, once GetIsFreeRideMissionOpened returns true.
	/// </summary>
	public void TapOnPickFreeRideMission() {
		if (NewPersistentPlayerData.Instance.GetIsFreeRideMissionOpened ()) {
			missionTypePickContainer.SetActive (false);
			freeRideMissionPickContainer.SetActive (true);
			freeRideMissionPickMissionsContainer.SetActive (true);
			freeRideMissionUnlockConfirmContainer.SetActive (false);
		} else {
			NativeFunctons.Instance.shareImage1();
			NewPersistentPlayerData.Instance.OpenFreeRideMission ();
			freeRideMissionLock.SetActive (false);
		}
	}

	/// <summary>
	/// Launches an opened time racing mission. For a closed one it remembers the index and shows
	/// the unlock price. Tapping mission 0 while image 9 is showing ends the second hint chain by
	/// saving progress 3 and GarageHints2Done 1; this happens before the opened check.
	/// </summary>
	public void TapOnTimeRacingMission(int missionIndex) {
		if (missionIndex == 0) {
			if (hintsContainer2.activeSelf) {
				if (hintImage9.activeSelf) {
					hintImage9.SetActive (false);
					hintsContainer2.SetActive (false);

					PlayerPrefs.SetInt ("GarageHints2Progress", 3);
					PlayerPrefs.SetInt ("GarageHints2Done", 1);
					PlayerPrefs.Save ();
				}
			}
		}
		// Random.Range on ints returns 0 to 99. With a percentage of 30, rolls 0 to 29 play the
		// video, which is 30 taps in 100. The banner is removed and the loading panel shown before
		// the scene load starts.
		if (NewPersistentPlayerData.Instance.GetIsTimeRacingMissionOpened (missionIndex)) {
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				if (UnityEngine.Random.Range (0, 100) < NewPersistentPlayerData.ADS_PROCK_CHANSE_PERCENTAGE) {
					AdToAppDemoGUI.Instance.ShowVideo ();
				}
			}
			AdToAppDemoGUI.Instance.RemoveBanner ();
			loadingContainer.SetActive (true);
			// Scene names count from 1: mission 0 loads timeRacingGameplay1 and mission 3 loads
			// timeRacingGameplay4.
			SceneManager.LoadScene ("timeRacingGameplay"+(missionIndex+1));
		} else {
			timeRacingMissionPickMissionsContainer.SetActive (false);
			timeRacingMissionUnlockConfirmContainer.SetActive (true);
			// Kept for TapOnConfirmUnlockTimeRacingMission, which buys this exact index.
			unlockTimeRacingMissionToConfirm = missionIndex;
			timeRacingMissionUnlockPriceText.text = NewPersistentPlayerData.Instance.GetTimeRacingMissionOpenPrice(missionIndex).ToString();
		}
	}

	/// <summary>
	/// Buys the mission stored by TapOnTimeRacingMission. On success it refreshes cash, returns to
	/// the mission grid and hides lock index - 1, so mission 2 clears timeRacingMissionLocks[1]. On
	/// failure the prize box screen opens while the unlock dialog stays up beneath it.
	/// </summary>
	public void TapOnConfirmUnlockTimeRacingMission() {
		if (NewPersistentPlayerData.Instance.BuyTimeRacingMission (unlockTimeRacingMissionToConfirm)) {
			RefreshCash ();
			TapOnUnconfirmUnlockTimeRacingMission ();
			timeRacingMissionLocks [unlockTimeRacingMissionToConfirm - 1].SetActive (false);
		} else {
			TapOnPrizeBox ();
		}
	}

	/// <summary>
	/// Closes the unlock dialog without buying. The stored index stays until the next tap on a
	/// locked mission overwrites it.
	/// </summary>
	public void TapOnUnconfirmUnlockTimeRacingMission() {
		timeRacingMissionPickMissionsContainer.SetActive (true);
		timeRacingMissionUnlockConfirmContainer.SetActive (false);
	}

	/// <summary>
	/// Radar racing version of TapOnTimeRacingMission, with the same ad roll and scene numbering
	/// (index 0 loads radarRacingGameplay1) but no hint step.
	/// </summary>
	public void TapOnRadarRacingMission(int missionIndex) {
		if (NewPersistentPlayerData.Instance.GetIsRadarRacingMissionOpened (missionIndex)) {
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				if (UnityEngine.Random.Range (0, 100) < NewPersistentPlayerData.ADS_PROCK_CHANSE_PERCENTAGE) {
					AdToAppDemoGUI.Instance.ShowVideo ();
				}
			}
			AdToAppDemoGUI.Instance.RemoveBanner ();
			loadingContainer.SetActive (true);
			SceneManager.LoadScene ("radarRacingGameplay"+(missionIndex+1));
		} else {
			radarRacingMissionPickMissionsContainer.SetActive (false);
			radarRacingMissionUnlockConfirmContainer.SetActive (true);
			unlockRadarRacingMissionToConfirm = missionIndex;
			radarRacingMissionUnlockPriceText.text = NewPersistentPlayerData.Instance.GetRadarRacingMissionOpenPrice(missionIndex).ToString();
		}
	}

	/// <summary>
	/// Buys the radar mission stored in unlockRadarRacingMissionToConfirm. On success it hides that
	/// mission's lock at index - 1; otherwise it opens the prize box.
	/// </summary>
	public void TapOnConfirmUnlockRadarRacingMission() {
		if (NewPersistentPlayerData.Instance.BuyRadarRacingMission (unlockRadarRacingMissionToConfirm)) {
			RefreshCash ();
			TapOnUnconfirmUnlockRadarRacingMission ();
			radarRacingMissionLocks [unlockRadarRacingMissionToConfirm - 1].SetActive (false);
		} else {
			TapOnPrizeBox ();
		}
	}

	public void TapOnUnconfirmUnlockRadarRacingMission() {
		radarRacingMissionPickMissionsContainer.SetActive (true);
		radarRacingMissionUnlockConfirmContainer.SetActive (false);
	}

	/// <summary>
	/// Index 0 always launches the plain free ride scene with no opened check. Index 1 launches the
	/// stunt map only once it is opened, and otherwise shows its unlock dialog. Any other index
	/// does nothing.
	/// </summary>
	public void TapOnFreeRideMission(int missionIndex) {
		switch (missionIndex) {
		case 0:
			//free ride
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				if (UnityEngine.Random.Range (0, 100) < NewPersistentPlayerData.ADS_PROCK_CHANSE_PERCENTAGE) {
					AdToAppDemoGUI.Instance.ShowVideo ();
				}
			}
			AdToAppDemoGUI.Instance.RemoveBanner ();
			loadingContainer.SetActive (true);
			SceneManager.LoadScene ("freeRideGameplay");
			break;
		case 1:
			//promzona
			if (NewPersistentPlayerData.Instance.GetIsFreeRidePromzonaMissionOpened ()) {
				if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
					if (UnityEngine.Random.Range (0, 100) < NewPersistentPlayerData.ADS_PROCK_CHANSE_PERCENTAGE) {
						AdToAppDemoGUI.Instance.ShowVideo ();
					}
				}
				AdToAppDemoGUI.Instance.RemoveBanner ();
				loadingContainer.SetActive (true);
				SceneManager.LoadScene ("freeRideStuntmapGameplay");
			} else {
				freeRideMissionPickMissionsContainer.SetActive (false);
				freeRideMissionUnlockConfirmContainer.SetActive (true);
				// The promzona price shown is the one BuyFreeRidePromzonaMission charges on confirm.
				freeRideMissionUnlockPriceText.text = NewPersistentPlayerData.FREE_RIDE_PROMZONA_OPEN_PRICE.ToString ();
			}
			break;
		}

	}

	/// <summary>
	/// Returns to the mission type picker and leaves the free ride unlock dialog in whatever state
	/// it had.
	/// </summary>
	public void TapOnBackInPickFreeRideMissions() {
		missionTypePickContainer.SetActive (true);
		freeRideMissionPickContainer.SetActive (false);
	}

	public Text freeRideMissionUnlockPriceText;
	public GameObject freeRidePromzonaLock;

	/// <summary>
	/// No index is stored for free ride, so confirming always buys the single promzona mission and
	/// hides freeRidePromzonaLock on success.
	/// </summary>
	public void TapOnConfirmUnlockFreeRideMission() {
		if (NewPersistentPlayerData.Instance.BuyFreeRidePromzonaMission ()) {
			RefreshCash ();
			TapOnUnconfirmUnlockFreeRideMission ();
			freeRidePromzonaLock.SetActive (false);
		} else {
			TapOnPrizeBox ();
		}
	}

	public void TapOnUnconfirmUnlockFreeRideMission() {
		freeRideMissionPickMissionsContainer.SetActive (true);
		freeRideMissionUnlockConfirmContainer.SetActive (false);
	}

	/// <summary>
	/// Reward step of the prize box: hides the closed box and rolls a prize. Nothing in this class
	/// calls it; it is public and reachable through Instance.
	/// </summary>
	public void SDKRewardAd() {
		print("The ad was successfully shown.");
		prizeBox.SetActive (false);
		OpenPrize ();
	}

	/// <summary>
	/// Grants a flat 50 cash and updates the label. Like SDKRewardAd, nothing in this class calls
	/// it.
	/// </summary>
	public void SDKRewardBanner() {
		NewPersistentPlayerData.Instance.RewardPlayerWithCash(50);
		RefreshCash ();
	}

	/// <summary>
	/// Hidden when ads are off at Start and after ad removal is bought for cash.
	/// </summary>
	public GameObject clickOnBannerHint;

	/// <summary>
	/// Trial racing version of TapOnTimeRacingMission, with the same ad roll and 1-based scene
	/// numbering (index 0 loads trialRacingGameplay1) and no hint step.
	/// </summary>
	public void TapOnTrialRacingMission(int missionIndex) {
		if (NewPersistentPlayerData.Instance.GetIsTrialRacingMissionOpened (missionIndex)) {
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				if (UnityEngine.Random.Range (0, 100) < NewPersistentPlayerData.ADS_PROCK_CHANSE_PERCENTAGE) {
					AdToAppDemoGUI.Instance.ShowVideo ();
				}
			}
			AdToAppDemoGUI.Instance.RemoveBanner ();
			loadingContainer.SetActive (true);
			SceneManager.LoadScene ("trialRacingGameplay"+(missionIndex+1));
		} else {
			trialRacingMissionPickMissionsContainer.SetActive (false);
			trialRacingMissionUnlockConfirmContainer.SetActive (true);
			unlockTrialRacingMissionToConfirm = missionIndex;
			trialRacingMissionUnlockPriceText.text = NewPersistentPlayerData.Instance.GetTrialRacingMissionOpenPrice(missionIndex).ToString();
		}
	}

	/// <summary>
	/// Buys the trial mission stored in unlockTrialRacingMissionToConfirm. On success it hides the
	/// lock at index - 1; otherwise it opens the prize box.
	/// </summary>
	public void TapOnConfirmUnlockTrialRacingMission() {
		if (NewPersistentPlayerData.Instance.BuyTrialRacingMission (unlockTrialRacingMissionToConfirm)) {
			RefreshCash ();
			TapOnUnconfirmUnlockTrialRacingMission ();
			trialRacingMissionLocks [unlockTrialRacingMissionToConfirm - 1].SetActive (false);
		} else {
			TapOnPrizeBox ();
		}
	}

	/// <summary>
	/// Returns to the trial mission grid without buying.
	/// </summary>
	public void TapOnUnconfirmUnlockTrialRacingMission() {
		trialRacingMissionPickMissionsContainer.SetActive (true);
		trialRacingMissionUnlockConfirmContainer.SetActive (false);
	}

	//visuals and stats
	private int purchaseToConfirm;
	/// <summary>
	/// These three fields hold the item number behind the open price dialog: a colour number, a
	/// suspension number or a wheel number. TapOnConfirmCarStatsUpgrade reads them together with
	/// purchaseToConfirm.
	/// </summary>
	private int purchaseColorToConfirm;
	private int purchaseDampToConfirm;
	private int purchaseWheelsToConfirm;
	/// <summary>
	/// Mission index behind each unlock dialog. It is set when a locked mission is tapped and read
	/// on confirm.
	/// </summary>
	private int unlockTimeRacingMissionToConfirm;
	private int unlockRadarRacingMissionToConfirm;
	private int unlockTrialRacingMissionToConfirm;

	/// <summary>
	/// Switches to the glass camera first, so the part is framed whether the colour is applied or
	/// offered for sale. An opened colour is picked, applied to theCar and checked. A closed colour
	/// stores code 0 and its number, then opens the shared price dialog and hides the remove-ads
	/// button while the dialog is up.
	/// </summary>
	public void TapOnCarGlassColor(int colorNum) {
		SetCameraToGlassColor ();
		if (NewPersistentPlayerData.Instance.GetIsGlassColorOpened ( colorNum)) {
			NewPersistentPlayerData.Instance.PickGlassColor (colorNum);
			Ta4kaTuning.Instance.TuneGlassColor (theCar);
			RefreshGlassColorChecks ();
			Debug.Log ("Покрасить в цвет " + colorNum);
		} else {
			purchaseToConfirm = 0;
			purchaseColorToConfirm = colorNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			// The price shown is the one BuyGlassColor charges on confirm.
			carStatsUpgradePriceText.text = NewPersistentPlayerData.GLASS_COLOR_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Wheels colour uses the wheels camera and code 1 and shows WHEELS_COLOR_PRICE.
	/// </summary>
	public void TapOnCarWheelsColor(int colorNum) {
		SetCameraToWheelsAndFrontDamp ();
		if (NewPersistentPlayerData.Instance.GetIsWheelsColorOpened ( colorNum)) {
			NewPersistentPlayerData.Instance.PickWheelsColor (colorNum);
			Ta4kaTuning.Instance.TuneWheelsColor (theCar);
			RefreshWheelsColorChecks ();
			Debug.Log ("Покрасить в цвет " + colorNum);
		} else {
			purchaseToConfirm = 1;
			purchaseColorToConfirm = colorNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.WHEELS_COLOR_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Body colour uses its own camera and code 2 and shows BODY_COLOR_PRICE.
	/// </summary>
	public void TapOnCarBodyColor(int colorNum) {
		SetCameraToBodyColor ();
		if (NewPersistentPlayerData.Instance.GetIsBodyColorOpened ( colorNum)) {
			NewPersistentPlayerData.Instance.PickBodyColor (colorNum);
			Ta4kaTuning.Instance.TuneBodyColor (theCar);
			RefreshBodyColorChecks ();
			Debug.Log ("Покрасить в цвет " + colorNum);
		} else {
			purchaseToConfirm = 2;
			purchaseColorToConfirm = colorNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.BODY_COLOR_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Back headlamps use their own camera and code 3.
	/// </summary>
	public void TapOnCarBackHeadlampsColor(int colorNum) {
		SetCameraToBackHeadlampsColor ();
		if (NewPersistentPlayerData.Instance.GetIsBackHeadlampsColorOpened ( colorNum)) {
			NewPersistentPlayerData.Instance.PickBackHeadlampsColor (colorNum);
			Ta4kaTuning.Instance.TuneBackHeadlampsColor (theCar);
			RefreshBackHeadlampsColorChecks ();
			Debug.Log ("Покрасить в цвет " + colorNum);
		} else {
			purchaseToConfirm = 3;
			purchaseColorToConfirm = colorNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.BACK_HEADLAMPS_COLOR_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Front headlamps use their own camera and code 4.
	/// </summary>
	public void TapOnCarFrontHeadlampsColor(int colorNum) {
		SetCameraToFrontHeadlampsColor ();
		if (NewPersistentPlayerData.Instance.GetIsFrontHeadlampsColorOpened ( colorNum)) {
			NewPersistentPlayerData.Instance.PickFrontHeadlampsColor (colorNum);
			Ta4kaTuning.Instance.TuneFrontHeadlampsColor (theCar);
			RefreshFrontHeadlampsColorChecks ();
			Debug.Log ("Покрасить в цвет " + colorNum);
		} else {
			purchaseToConfirm = 4;
			purchaseColorToConfirm = colorNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.FRONT_HEADLAMPS_COLOR_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Front suspension shares the wheels camera and uses code 5. It stores its number in
	/// purchaseDampToConfirm instead of the colour field.
	/// </summary>
	public void TapOnCarFrontDamp(int dampNum) {
		SetCameraToWheelsAndFrontDamp ();
		if (NewPersistentPlayerData.Instance.GetIsFrontDampOpened ( dampNum)) {
			NewPersistentPlayerData.Instance.PickFrontDamp (dampNum);
			Ta4kaTuning.Instance.TuneFrontDamp (theCar);
			RefreshFrontDampChecks ();
			Debug.Log ("Сделать подвеску " + dampNum);
		} else {
			purchaseToConfirm = 5;
			purchaseDampToConfirm = dampNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.FRONT_DAMP_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Back suspension has its own camera and code 6, and shares purchaseDampToConfirm with the
	/// front.
	/// </summary>
	public void TapOnCarBackDamp(int dampNum) {
		SetCameraToBackDamp ();
		if (NewPersistentPlayerData.Instance.GetIsBackDampOpened ( dampNum)) {
			NewPersistentPlayerData.Instance.PickBackDamp (dampNum);
			Ta4kaTuning.Instance.TuneBackDamp (theCar);
			RefreshBackDampChecks ();
			Debug.Log ("Сделать подвеску " + dampNum);
		} else {
			purchaseToConfirm = 6;
			purchaseDampToConfirm = dampNum;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.BACK_DAMP_PRICE.ToString ();
		}
	}
				
	/// <summary>
	/// Offers a speed upgrade only while speed is below 100, showing the current price for
	/// currentPickedCar. At 100 no dialog opens. Stat hint images 3 to 6 are hidden on every tap;
	/// the cancel or confirm handler shows the next one again.
	/// </summary>
	public void TapOnCarSpeedPlus() {
		SetCameraToMain ();
		if (NewPersistentPlayerData.Instance.GetCarSpeed (currentPickedCar) < 100) {
			purchaseToConfirm = 7;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.Instance.GetCarUpgradeSpeedCurrentPrice (currentPickedCar).ToString ();
		}

		if (hintsContainer.activeSelf) {
			hintImage3.SetActive(false);
			hintImage4.SetActive(false);
			hintImage5.SetActive(false);
			hintImage6.SetActive(false);
		}

	}

	/// <summary>
	/// Acceleration version with code 8 and the current accel price; the hint handling matches the
	/// speed tap.
	/// </summary>
	public void TapOnCarAccelPlus() {
		SetCameraToMain ();
		if (NewPersistentPlayerData.Instance.GetCarAccel (currentPickedCar) < 100) {
			purchaseToConfirm = 8;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.Instance.GetCarUpgradeAccelCurrentPrice (currentPickedCar).ToString ();
		}

		if (hintsContainer.activeSelf) {
			hintImage3.SetActive(false);
			hintImage4.SetActive(false);
			hintImage5.SetActive(false);
			hintImage6.SetActive(false);
		}
	}

	/// <summary>
	/// Braking version with code 9 and the current break price.
	/// </summary>
	public void TapOnCarBreakPlus() {
		SetCameraToMain ();
		if (NewPersistentPlayerData.Instance.GetCarBreak (currentPickedCar) < 100) {
			purchaseToConfirm = 9;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.Instance.GetCarUpgradeBreakCurrentPrice (currentPickedCar).ToString ();
		}

		if (hintsContainer.activeSelf) {
			hintImage3.SetActive(false);
			hintImage4.SetActive(false);
			hintImage5.SetActive(false);
			hintImage6.SetActive(false);
		}
	}

	/// <summary>
	/// Traction version with code 10 and the current traction price.
	/// </summary>
	public void TapOnCarTractionPlus() {
		SetCameraToMain ();
		if (NewPersistentPlayerData.Instance.GetCarTraction (currentPickedCar) < 100) {
			purchaseToConfirm = 10;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.Instance.GetCarUpgradeTractionCurrentPrice (currentPickedCar).ToString ();
		}

		if (hintsContainer.activeSelf) {
			hintImage3.SetActive(false);
			hintImage4.SetActive(false);
			hintImage5.SetActive(false);
			hintImage6.SetActive(false);
		}
	}

	/// <summary>
	/// Wheels use code 11 and purchaseWheelsToConfirm. After picking, the rims are tuned first and
	/// the wheels colour is applied to them afterwards, the same order as in confirm case 11.
	/// </summary>
	public void TapOnCarWheel(int wheelsIndex) {
		SetCameraToWheelsAndFrontDamp ();
		if (NewPersistentPlayerData.Instance.GetIsWheelsOpened ( wheelsIndex)) {
			NewPersistentPlayerData.Instance.PickWheels (wheelsIndex);
			Ta4kaTuning.Instance.TuneRims (theCar);
			Ta4kaTuning.Instance.TuneWheelsColor (theCar);
			RefreshWheelsChecks ();
			Debug.Log ("Сделать колеса " + wheelsIndex);
		} else {
			purchaseToConfirm = 11;
			purchaseWheelsToConfirm = wheelsIndex;
			carStatsUpgradeConfirmContainer.SetActive (true);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
			carStatsUpgradePriceText.text = NewPersistentPlayerData.WHEEL_PRICE.ToString ();
		}
	}

	/// <summary>
	/// Opening the upgrade menu moves the first hint chain from image 1 to image 2.
	/// </summary>
	public void TapOnOpenUpgradeCarButton() {
		upgradeCarButton.SetActive (false);
		upgradeCarMenu1Container.SetActive (true);
		if (hintsContainer.activeSelf) {
			hintImage1.SetActive(false);
			hintImage2.SetActive(true);
		}
	}

	/// <summary>
	/// Undoes TapOnOpenUpgradeCarButton, including the hint step back to image 1.
	/// </summary>
	public void TapOnBackInUpgradeCarMenu1() {
		upgradeCarButton.SetActive (true);
		upgradeCarMenu1Container.SetActive (false);
		if (hintsContainer.activeSelf) {
			hintImage1.SetActive(true);
			hintImage2.SetActive(false);
		}
	}

	public void TapOnUpgradeCarVisuals() {
		upgradeCarMenu1Container.SetActive (false);
		upgradeCarMenu2Container.SetActive (true);
		if (hintsContainer.activeSelf) {
			hintImage2.SetActive(false);
		}
	}

	/// <summary>
	/// Back from menu 2 also resets the camera to the main view, because the visual panels reached
	/// from menu 2 switch to part cameras.
	/// </summary>
	public void TapOnBackInUpgradeCarMenu2() {
		SetCameraToMain ();
		upgradeCarMenu1Container.SetActive (true);
		upgradeCarMenu2Container.SetActive (false);
		if (hintsContainer.activeSelf) {
			hintImage2.SetActive(true);
		}
	}

	public void TapOnUpgradeCarVisualsWheels() {
		upgradeCarMenu2Container.SetActive (false);
		setVisualsWheelsContainer.SetActive (true);
	}

	public void TapOnBackInUpgradeCarVisualsWheels() {
		upgradeCarMenu2Container.SetActive (true);
		setVisualsWheelsContainer.SetActive (false);
	}

	public void TapOnUpgradeCarVisualsColor() {
		upgradeCarMenu2Container.SetActive (false);
		setVisualsColorContainer.SetActive (true);
	}

	public void TapOnBackInUpgradeCarVisualsColor() {
		upgradeCarMenu2Container.SetActive (true);
		setVisualsColorContainer.SetActive (false);
	}

	public void TapOnUpgradeCarVisualsDamp() {
		upgradeCarMenu2Container.SetActive (false);
		setVisualsDampContainer.SetActive (true);
	}

	public void TapOnBackInUpgradeCarVisualsDamp() {
		upgradeCarMenu2Container.SetActive (true);
		setVisualsDampContainer.SetActive (false);
	}

	/// <summary>
	/// Opening the stats panel shows the first stat hint whose key is still 0, checked in the order
	/// speed, accel, break, traction. If all four keys are set, no stat hint appears.
	/// </summary>
	public void TapOnUpgradeCarStats() {
		upgradeCarMenu1Container.SetActive (false);
		setStatsContainer.SetActive (true);

		if (hintsContainer.activeSelf) {
			hintImage2.SetActive(false);
			if (PlayerPrefs.GetInt ("HintSpeedDone") == 0) {
				hintImage3.SetActive(true);
			}
			else if (PlayerPrefs.GetInt ("HintAccelDone") == 0) {
				hintImage4.SetActive(true);
			}
			else if (PlayerPrefs.GetInt ("HintBreakDone") == 0) {
				hintImage5.SetActive(true);
			}
			else if (PlayerPrefs.GetInt ("HintTractionDone") == 0) {
				hintImage6.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Back from stats hides stat hints 3 to 6 and returns to image 2 of the first chain.
	/// </summary>
	public void TapOnBackInUpgradeCarStats() {
		upgradeCarMenu1Container.SetActive (true);
		setStatsContainer.SetActive (false);

		if (hintsContainer.activeSelf) {
			hintImage2.SetActive(true);
			hintImage3.SetActive(false);
			hintImage4.SetActive(false);
			hintImage5.SetActive(false);
			hintImage6.SetActive(false);
		}
	}
		
	/// <summary>
	/// Carries out whatever the price dialog was opened for, chosen by purchaseToConfirm: 0 glass,
	/// 1 wheels colour, 2 body, 3 back headlamps, 4 front headlamps, 5 front and 6 back suspension,
	/// 7 speed, 8 accel, 9 break, 10 traction, 11 wheels. The dialog closes and the remove-ads
	/// button returns before the purchase, so a failed Buy call that opens the prize box hides the
	/// button again.
	/// </summary>
	public void TapOnConfirmCarStatsUpgrade() {
		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (true);
		}
		carStatsUpgradeConfirmContainer.SetActive (false);
		switch (purchaseToConfirm) {
		case 0:
			if (NewPersistentPlayerData.Instance.BuyGlassColor (purchaseColorToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneGlassColor (theCar);
				Debug.Log ("Покрасить в цвет " + purchaseColorToConfirm);
				// Colour n clears lock n - 1, so buying glass colour 3 hides glassColorLocks[2].
				glassColorLocks [purchaseColorToConfirm - 1].SetActive (false);
				RefreshGlassColorChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 1:
			if (NewPersistentPlayerData.Instance.BuyWheelsColor (purchaseColorToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneWheelsColor (theCar);
				Debug.Log ("Покрасить в цвет " + purchaseColorToConfirm);
				wheelsColorLocks [purchaseColorToConfirm - 1].SetActive (false);
				RefreshWheelsColorChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 2:
			if (NewPersistentPlayerData.Instance.BuyBodyColor (purchaseColorToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneBodyColor (theCar);
				Debug.Log ("Покрасить в цвет " + purchaseColorToConfirm);
				bodyColorLocks [purchaseColorToConfirm - 1].SetActive (false);
				RefreshBodyColorChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 3:
			if (NewPersistentPlayerData.Instance.BuyBackHeadlampsColor (purchaseColorToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneBackHeadlampsColor (theCar);
				Debug.Log ("Покрасить в цвет " + purchaseColorToConfirm);
				backHeadlampsColorLocks [purchaseColorToConfirm - 1].SetActive (false);
				RefreshBackHeadlampsColorChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 4:
			if (NewPersistentPlayerData.Instance.BuyFrontHeadlampsColor (purchaseColorToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneFrontHeadlampsColor (theCar);
				Debug.Log ("Покрасить в цвет " + purchaseColorToConfirm);
				frontHeadlampsColorLocks [purchaseColorToConfirm - 1].SetActive (false);
				RefreshFrontHeadlampsColorChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 5:
			// Suspension numbers map to locks the same way: front suspension 4 hides
			// frontDampLocks[3].
			if (NewPersistentPlayerData.Instance.BuyFrontDamp (purchaseDampToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneFrontDamp (theCar);
				Debug.Log ("Сделать подвеску " + purchaseDampToConfirm);
				frontDampLocks [purchaseDampToConfirm - 1].SetActive (false);
				RefreshFrontDampChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 6:
			if (NewPersistentPlayerData.Instance.BuyBackDamp (purchaseDampToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneBackDamp (theCar);
				Debug.Log ("Сделать подвеску " + purchaseDampToConfirm);
				backDampLocks [purchaseDampToConfirm - 1].SetActive (false);
				RefreshBackDampChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 7:
			// The speed hint is marked done before the purchase is tried, so the chain moves on
			// whether or not BuyCarSpeedUpgrade succeeds. The next unfinished stat hint is then
			// shown. When none is left, the first chain is saved as done, and the second chain
			// opens at image 7 if GarageHints2Done is still 0.
			if (hintsContainer.activeSelf) {
				PlayerPrefs.SetInt ("HintSpeedDone", 1);
				PlayerPrefs.Save ();

				hintImage3.SetActive(false);
				if (PlayerPrefs.GetInt ("HintSpeedDone") == 0) {
					hintImage3.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintAccelDone") == 0) {
					hintImage4.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintBreakDone") == 0) {
					hintImage5.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintTractionDone") == 0) {
					hintImage6.SetActive(true);
				} else {
					PlayerPrefs.SetInt ("GarageHintsDone", 1);
					PlayerPrefs.Save ();

					hintsContainer.SetActive (false);
					hintsContainer2.SetActive (PlayerPrefs.GetInt ("GarageHints2Done") == 0);
					hintImage7.SetActive(true);
					hintImage8.SetActive(false);
					hintImage9.SetActive(false);
				}
			}
			if (NewPersistentPlayerData.Instance.BuyCarSpeedUpgrade (currentPickedCar)) {
				RefreshCash ();
				// Bar width is the full width times stat / 100, cut to an int. With a 300-pixel
				// bar and speed 45, t is 0.45 and w is 135. The current rect height is kept, and
				// the plus button hides at exactly 100.
				float t = NewPersistentPlayerData.Instance.GetCarSpeed (currentPickedCar) / 100f;
				int w = (int)(carStatsIndicatorOriginalSize.x * t);
				carStatSpeedIndicatorRect.rectTransform.sizeDelta = new Vector2 (w, carStatSpeedIndicatorRect.rectTransform.rect.height);
				if (NewPersistentPlayerData.Instance.GetCarSpeed (currentPickedCar) == 100) {
					carUpgradeSpeedPlusButton.SetActive (false);
				}
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 8:
			// Same hint steps as the speed case, keyed on HintAccelDone, before the accel purchase
			// is tried.
			if (hintsContainer.activeSelf) {
				PlayerPrefs.SetInt ("HintAccelDone", 1);
				PlayerPrefs.Save ();

				hintImage4.SetActive(false);
				if (PlayerPrefs.GetInt ("HintSpeedDone") == 0) {
					hintImage3.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintAccelDone") == 0) {
					hintImage4.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintBreakDone") == 0) {
					hintImage5.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintTractionDone") == 0) {
					hintImage6.SetActive(true);
				} else {
					PlayerPrefs.SetInt ("GarageHintsDone", 1);
					PlayerPrefs.Save ();

					hintsContainer.SetActive (false);
					hintsContainer2.SetActive (PlayerPrefs.GetInt ("GarageHints2Done") == 0);
					hintImage7.SetActive(true);
					hintImage8.SetActive(false);
					hintImage9.SetActive(false);
				}
			}
			if (NewPersistentPlayerData.Instance.BuyCarAccelUpgrade (currentPickedCar)) {
				RefreshCash ();
				// Same bar formula: with a 300-pixel bar and accel 60, the bar becomes 180 wide.
				float t = NewPersistentPlayerData.Instance.GetCarAccel (currentPickedCar) / 100f;
				int w = (int)(carStatsIndicatorOriginalSize.x * t);
				carStatAccelIndicatorRect.rectTransform.sizeDelta = new Vector2 (w, carStatAccelIndicatorRect.rectTransform.rect.height);
				if (NewPersistentPlayerData.Instance.GetCarAccel (currentPickedCar) == 100) {
					carUpgradeAccelPlusButton.SetActive (false);
				}
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 9:
			// Same hint steps keyed on HintBreakDone, run before the purchase whatever its
			// outcome.
			if (hintsContainer.activeSelf) {
				PlayerPrefs.SetInt ("HintBreakDone", 1);
				PlayerPrefs.Save ();

				hintImage5.SetActive(false);
				if (PlayerPrefs.GetInt ("HintSpeedDone") == 0) {
					hintImage3.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintAccelDone") == 0) {
					hintImage4.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintBreakDone") == 0) {
					hintImage5.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintTractionDone") == 0) {
					hintImage6.SetActive(true);
				} else {
					PlayerPrefs.SetInt ("GarageHintsDone", 1);
					PlayerPrefs.Save ();

					hintsContainer.SetActive (false);
					hintsContainer2.SetActive (PlayerPrefs.GetInt ("GarageHints2Done") == 0);
					hintImage7.SetActive(true);
					hintImage8.SetActive(false);
					hintImage9.SetActive(false);
				}
			}
			if (NewPersistentPlayerData.Instance.BuyCarBreakUpgrade (currentPickedCar)) {
				RefreshCash ();
				float t = NewPersistentPlayerData.Instance.GetCarBreak (currentPickedCar) / 100f;
				int w = (int)(carStatsIndicatorOriginalSize.x * t);
				carStatBreakIndicatorRect.rectTransform.sizeDelta = new Vector2 (w, carStatBreakIndicatorRect.rectTransform.rect.height);
				if (NewPersistentPlayerData.Instance.GetCarBreak (currentPickedCar) == 100) {
					carUpgradeBreakPlusButton.SetActive (false);
				}
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 10:
			// Same steps as the other stat cases, except that closing the first chain here resumes
			// the second chain at its saved step instead of always at image 7.
			if (hintsContainer.activeSelf) {
				PlayerPrefs.SetInt ("HintTractionDone", 1);
				PlayerPrefs.Save ();

				hintImage6.SetActive(false);
				if (PlayerPrefs.GetInt ("HintSpeedDone") == 0) {
					hintImage3.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintAccelDone") == 0) {
					hintImage4.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintBreakDone") == 0) {
					hintImage5.SetActive(true);
				}
				else if (PlayerPrefs.GetInt ("HintTractionDone") == 0) {
					hintImage6.SetActive(true);
				} else {
					PlayerPrefs.SetInt ("GarageHintsDone", 1);
					PlayerPrefs.Save ();

					hintsContainer.SetActive (false);

					// Whichever stat case closes the first chain starts the second one. The image
					// shown follows the saved progress, and progress 3 or more shows none.
					if (PlayerPrefs.GetInt ("GarageHints2Done") == 0) {
						hintsContainer2.SetActive (true);
						hintImage7.SetActive(false);
						hintImage8.SetActive(false);
						hintImage9.SetActive(false);
						switch (PlayerPrefs.GetInt ("GarageHints2Progress")) {
						case 0:
							hintImage7.SetActive(true);
							break;
						case 1:
							hintImage8.SetActive(true);
							break;
						case 2:
							hintImage9.SetActive(true);
							break;
						}
					}
				}
			}
			if (NewPersistentPlayerData.Instance.BuyCarTractionUpgrade (currentPickedCar)) {
				RefreshCash ();
				float t = NewPersistentPlayerData.Instance.GetCarTraction (currentPickedCar) / 100f;
				int w = (int)(carStatsIndicatorOriginalSize.x * t);
				carStatTractionIndicatorRect.rectTransform.sizeDelta = new Vector2 (w, carStatTractionIndicatorRect.rectTransform.rect.height);
				if (NewPersistentPlayerData.Instance.GetCarTraction (currentPickedCar) == 100) {
					carUpgradeTractionPlusButton.SetActive (false);
				}
			} else {
				TapOnPrizeBox ();
			}
			break;
		case 11:
			// Wheel n hides wheelsLocks[n - 1]; the rims are tuned before the wheels colour, as in
			// TapOnCarWheel.
			if (NewPersistentPlayerData.Instance.BuyWheels (purchaseWheelsToConfirm)) {
				RefreshCash ();
				Ta4kaTuning.Instance.TuneRims (theCar);
				Ta4kaTuning.Instance.TuneWheelsColor (theCar);
				Debug.Log ("Сделать колеса " + purchaseWheelsToConfirm);
				wheelsLocks [purchaseWheelsToConfirm - 1].SetActive (false);
				RefreshWheelsChecks ();
			} else {
				TapOnPrizeBox ();
			}
			break;
		}
	}

	/// <summary>
	/// Cancelling closes the dialog, returns the remove-ads button and re-shows the next unfinished
	/// stat hint. It does this for every purchase type that shares the dialog, not only stat
	/// upgrades.
	/// </summary>
	public void TapOnUnconfirmCarStatsUpgrade() {
		carStatsUpgradeConfirmContainer.SetActive (false);
		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (true);
		}

		if (hintsContainer.activeSelf) {
			hintImage2.SetActive(false);
			if (PlayerPrefs.GetInt ("HintSpeedDone") == 0) {
				hintImage3.SetActive(true);
			}
			else if (PlayerPrefs.GetInt ("HintAccelDone") == 0) {
				hintImage4.SetActive(true);
			}
			else if (PlayerPrefs.GetInt ("HintBreakDone") == 0) {
				hintImage5.SetActive(true);
			}
			else if (PlayerPrefs.GetInt ("HintTractionDone") == 0) {
				hintImage6.SetActive(true);
			}
		}
	}

	//remove ads
	public void TapOnRemoveAdsForCash() {
		// On success, ad removal bought with cash updates the label, closes the shop and hides the
		// banner hint. On failure it closes the shop and opens the prize box.
		if (NewPersistentPlayerData.Instance.BuyNoAdsForCash ()) {
			RefreshCash ();
			TapOnBackInInappShop ();
			clickOnBannerHint.SetActive (false);
			if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
				removeAdsButton.SetActive (false);
			}
		} else {
			TapOnBackInInappShop ();
			TapOnPrizeBox ();
		}
	}

	/// <summary>
	/// Starts a real-money purchase of product index 0 through IAPDirector; this handler changes no
	/// UI itself.
	/// </summary>
	public void TapOnRemoveAdsForRealMoney() {
		IAPDirector.Instance.BuyConsumable (0);
	}

	//prize box
	public void TapOnOpenPrizeBox() {
		// Resets the box and asks for a rewarded video. The prize is rolled only later, when
		// SDKRewardAd runs.
		prizeBox.SetActive (true);
		prize1.SetActive (false);
		prize2.SetActive (false);
		prize3.SetActive (false);
		prize4.SetActive (false);
		prize5.SetActive (false);
		prize6.SetActive (false);
		PlayPrizeBoxAd ();
	}

	private void PlayPrizeBoxAd() {
		print("Trying to play rewarded video ad");
		AdToAppDemoGUI.Instance.ShowRewarded();
	}

	/// <summary>
	/// Rolls 0 to 999 and maps the roll to a reward: 0-399 gives 50 (40%), 400-699 gives 100 (30%),
	/// 700-919 gives 250 (22%), 920-989 gives 1000 (7%) and 990-999 gives 15000 (1%). For example,
	/// a roll of 935 shows prize4 and adds 1000. Each branch refreshes the cash label and reports
	/// the amount to AnalyticsDirector.TryLuck.
	/// </summary>
	private void OpenPrize() {
		int ch = UnityEngine.Random.Range (0, 1000);
		if (ch >= 0 && ch < 400) {
			prize1.SetActive (true);
			NewPersistentPlayerData.Instance.RewardPlayerWithCash (50);
			RefreshCash ();
			AnalyticsDirector.Instance.TryLuck (50);
		} else if (ch >= 400 && ch < 700) {
			prize2.SetActive (true);
			NewPersistentPlayerData.Instance.RewardPlayerWithCash (100);
			RefreshCash ();
			AnalyticsDirector.Instance.TryLuck (100);
		} else if (ch >= 700 && ch < 920) {
			prize3.SetActive (true);
			NewPersistentPlayerData.Instance.RewardPlayerWithCash (250);
			RefreshCash ();
			AnalyticsDirector.Instance.TryLuck (250);
		} else if (ch >= 920 && ch < 990) {
			prize4.SetActive (true);
			NewPersistentPlayerData.Instance.RewardPlayerWithCash (1000);
			RefreshCash ();
			AnalyticsDirector.Instance.TryLuck (1000);
		} else {
			prize5.SetActive (true);
			NewPersistentPlayerData.Instance.RewardPlayerWithCash (15000);
			RefreshCash ();
			AnalyticsDirector.Instance.TryLuck (15000);
		}
	}

	/// <summary>
	/// Hides the lock of every colour 1 to 8 already opened, for each of the five parts. Locks of
	/// closed colours are left as the scene has them.
	/// </summary>
	private void initColorLocks() {
		for (int i = 1; i < 9; i++) {
			if (NewPersistentPlayerData.Instance.GetIsGlassColorOpened (i)) {
				glassColorLocks [i - 1].SetActive (false);
			}
		}
		for (int i = 1; i < 9; i++) {
			if (NewPersistentPlayerData.Instance.GetIsWheelsColorOpened (i)) {
				wheelsColorLocks [i - 1].SetActive (false);
			}
		}

		for (int i = 1; i < 9; i++) {
			if (NewPersistentPlayerData.Instance.GetIsBodyColorOpened (i)) {
				bodyColorLocks [i - 1].SetActive (false);
			}
		}
		for (int i = 1; i < 9; i++) {
			if (NewPersistentPlayerData.Instance.GetIsBackHeadlampsColorOpened (i)) {
				backHeadlampsColorLocks [i - 1].SetActive (false);
			}
		}
		for (int i = 1; i < 9; i++) {
			if (NewPersistentPlayerData.Instance.GetIsFrontHeadlampsColorOpened (i)) {
				frontHeadlampsColorLocks [i - 1].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Same pass for front and back suspension numbers 1 to 4.
	/// </summary>
	private void initDampLocks() {
		for (int i = 1; i < 5; i++) {
			if (NewPersistentPlayerData.Instance.GetIsFrontDampOpened (i)) {
				frontDampLocks [i - 1].SetActive (false);
			}
		}
		for (int i = 1; i < 5; i++) {
			if (NewPersistentPlayerData.Instance.GetIsBackDampOpened (i)) {
				backDampLocks [i - 1].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Same pass for wheel numbers 1 to 4.
	/// </summary>
	private void initWheelsLocks() {
		for (int i = 1; i < 5; i++) {
			if (NewPersistentPlayerData.Instance.GetIsWheelsOpened (i)) {
				wheelsLocks [i - 1].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Reads the speed bar's full size before anything is resized. Running this again later would
	/// take the already resized speed bar as full width and shrink every bar further.
	/// </summary>
	private void initCarStats() {
		carStatsIndicatorOriginalSize = new Vector2 (carStatSpeedIndicatorRect.rectTransform.rect.width, carStatSpeedIndicatorRect.rectTransform.rect.height);

		//speed
		int width = (int)(carStatsIndicatorOriginalSize.x * (NewPersistentPlayerData.Instance.GetCarSpeed (currentPickedCar) / 100f));
		carStatSpeedIndicatorRect.rectTransform.sizeDelta = new Vector2 (width, carStatSpeedIndicatorRect.rectTransform.rect.height);
		if (NewPersistentPlayerData.Instance.GetCarSpeed (currentPickedCar) == 100) {
			carUpgradeSpeedPlusButton.SetActive (false);
		}

		//accel
		width = (int)(carStatsIndicatorOriginalSize.x * (NewPersistentPlayerData.Instance.GetCarAccel (currentPickedCar) / 100f));
		carStatAccelIndicatorRect.rectTransform.sizeDelta = new Vector2 (width, carStatAccelIndicatorRect.rectTransform.rect.height);
		if (NewPersistentPlayerData.Instance.GetCarAccel (currentPickedCar) == 100) {
			carUpgradeAccelPlusButton.SetActive (false);
		}

		//break
		width = (int)(carStatsIndicatorOriginalSize.x * (NewPersistentPlayerData.Instance.GetCarBreak (currentPickedCar) / 100f));
		carStatBreakIndicatorRect.rectTransform.sizeDelta = new Vector2 (width, carStatBreakIndicatorRect.rectTransform.rect.height);
		if (NewPersistentPlayerData.Instance.GetCarBreak (currentPickedCar) == 100) {
			carUpgradeBreakPlusButton.SetActive (false);
		}

		//traction
		width = (int)(carStatsIndicatorOriginalSize.x * (NewPersistentPlayerData.Instance.GetCarTraction (currentPickedCar) / 100f));
		carStatTractionIndicatorRect.rectTransform.sizeDelta = new Vector2 (width, carStatTractionIndicatorRect.rectTransform.rect.height);
		if (NewPersistentPlayerData.Instance.GetCarTraction (currentPickedCar) == 100) {
			carUpgradeTractionPlusButton.SetActive (false);
		}
	}

	/// <summary>
	/// Hides locks for opened missions 1 to 4 of time, radar and trial racing, then for free ride
	/// and the promzona map.
	/// </summary>
	private void initRacingMissionLocks() {
		//time racing
		for (var i = 1; i < 5; i++) {
			if (NewPersistentPlayerData.Instance.GetIsTimeRacingMissionOpened (i)) {
				timeRacingMissionLocks [i - 1].SetActive (false);
			}
		}

		//radar racing
		for (var i = 1; i < 5; i++) {
			if (NewPersistentPlayerData.Instance.GetIsRadarRacingMissionOpened (i)) {
				radarRacingMissionLocks [i - 1].SetActive (false);
			}
		}

		//trial racing
		for (var i = 1; i < 5; i++) {
			if (NewPersistentPlayerData.Instance.GetIsTrialRacingMissionOpened (i)) {
				trialRacingMissionLocks [i - 1].SetActive (false);
			}
		}

		//free ride
		Debug.Log ("NewPersistentPlayerData.Instance.GetIsFreeRideMissionOpened () = " + NewPersistentPlayerData.Instance.GetIsFreeRideMissionOpened ());
		if (NewPersistentPlayerData.Instance.GetIsFreeRideMissionOpened ()) {
			freeRideMissionLock.SetActive (false);
		}

		if (NewPersistentPlayerData.Instance.GetIsFreeRidePromzonaMissionOpened ()) {
			freeRidePromzonaLock.SetActive (false);
		}
	}

	/// <summary>
	/// Every successful purchase or reward calls this, so the label follows the saved cash.
	/// </summary>
	private void RefreshCash() {
		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
	}

	/// <summary>
	/// Turns every glass checkmark off, then turns on the one at the picked index. The picked value
	/// must be a valid index into glassColorChecks.
	/// </summary>
	private void RefreshGlassColorChecks() {
		//выключить все чекмарки
		for (var i = 0; i < glassColorChecks.Length; i++) {
			glassColorChecks [i].SetActive (false);
		}
		//включить чекмарку
		glassColorChecks [NewPersistentPlayerData.Instance.GetPickedGlassColor ()].SetActive (true);

	}

	/// <summary>
	/// Same off-then-on pass for wheels colour, indexed by the picked wheels colour.
	/// </summary>
	private void RefreshWheelsColorChecks() {
		//выключить все чекмарки
		for (var i = 0; i < wheelsColorChecks.Length; i++) {
			wheelsColorChecks [i].SetActive (false);
		}
		//включить чекмарку
		wheelsColorChecks [NewPersistentPlayerData.Instance.GetPickedWheelsColor ()].SetActive (true);

	}

	/// <summary>
	/// Same pass for body colour.
	/// </summary>
	private void RefreshBodyColorChecks() {
		//выключить все чекмарки
		for (var i = 0; i < bodyColorChecks.Length; i++) {
			bodyColorChecks [i].SetActive (false);
		}
		//включить чекмарку
		bodyColorChecks [NewPersistentPlayerData.Instance.GetPickedBodyColor ()].SetActive (true);

	}

	/// <summary>
	/// Same pass for back headlamps colour.
	/// </summary>
	private void RefreshBackHeadlampsColorChecks() {
		//выключить все чекмарки
		for (var i = 0; i < backHeadlampsColorChecks.Length; i++) {
			backHeadlampsColorChecks [i].SetActive (false);
		}
		//включить чекмарку
		backHeadlampsColorChecks [NewPersistentPlayerData.Instance.GetPickedBackHeadlampsColor ()].SetActive (true);

	}

	/// <summary>
	/// Same pass for front headlamps colour.
	/// </summary>
	private void RefreshFrontHeadlampsColorChecks() {
		//выключить все чекмарки
		for (var i = 0; i < frontHeadlampsColorChecks.Length; i++) {
			frontHeadlampsColorChecks [i].SetActive (false);
		}
		//включить чекмарку
		frontHeadlampsColorChecks [NewPersistentPlayerData.Instance.GetPickedFrontHeadlampsColor ()].SetActive (true);

	}

	/// <summary>
	/// Same pass for front suspension, indexed by the picked suspension value.
	/// </summary>
	private void RefreshFrontDampChecks() {
		//выключить все чекмарки
		for (var i = 0; i < frontDampChecks.Length; i++) {
			frontDampChecks [i].SetActive (false);
		}
		//включить чекмарку
		frontDampChecks [NewPersistentPlayerData.Instance.GetPickedFrontDamp ()].SetActive (true);

	}

	/// <summary>
	/// Same pass for back suspension.
	/// </summary>
	private void RefreshBackDampChecks() {
		//выключить все чекмарки
		for (var i = 0; i < backDampChecks.Length; i++) {
			backDampChecks [i].SetActive (false);
		}
		//включить чекмарку
		backDampChecks [NewPersistentPlayerData.Instance.GetPickedBackDamp ()].SetActive (true);

	}

	/// <summary>
	/// Same pass for wheels, indexed by the picked wheels value.
	/// </summary>
	private void RefreshWheelsChecks() {
		//выключить все чекмарки
		for (var i = 0; i < wheelsChecks.Length; i++) {
			wheelsChecks [i].SetActive (false);
		}
		//включить чекмарку
		wheelsChecks [NewPersistentPlayerData.Instance.GetPickedWheels ()].SetActive (true);
	}
		
	/// <summary>
	/// Car index passed to every stat getter, price getter and stat upgrade purchase.
	/// </summary>
	private int currentPickedCar;

	/// <summary>
	/// Refreshes the saved data first, so every later read sees it. It then syncs cash, locks, stat
	/// bars, checkmarks, the car's tuning and the main camera. The banner is shown only while ads
	/// are on.
	/// </summary>
	void Start () {
		Instance = this;
		NewPersistentPlayerData.Instance.Refresh();
		RefreshCash ();
		if (NewPersistentPlayerData.Instance.GetNoAds ()) {
			removeAdsButton.SetActive (false);
			clickOnBannerHint.SetActive (false);
		}

		initColorLocks ();
		initDampLocks ();
		initWheelsLocks ();
		initCarStats ();
		initRacingMissionLocks ();

		RefreshGlassColorChecks ();
		RefreshWheelsColorChecks ();
		RefreshBodyColorChecks ();
		RefreshBackHeadlampsColorChecks ();
		RefreshFrontHeadlampsColorChecks ();
		RefreshFrontDampChecks ();
		RefreshBackDampChecks ();
		RefreshWheelsChecks ();

		// All tuning is applied at once here; the tap handlers later re-apply only the part they
		// change.
		Ta4kaTuning.Instance.TuneThisCar (theCar);
		SetCameraToMain ();
		// If the first hint chain is done it is hidden, and the second shows the image for its
		// saved progress, or nothing for progress 3 or more, unless that chain is done too.
		// Otherwise the second chain and images 2 to 6 are hidden, leaving image 1 as the starting
		// hint.
		if (PlayerPrefs.GetInt ("GarageHintsDone") == 1) {
			hintsContainer.SetActive (false);
			if (PlayerPrefs.GetInt ("GarageHints2Done") == 1) {
				hintsContainer2.SetActive (false);
			} else {
				hintImage7.SetActive(false);
				hintImage8.SetActive(false);
				hintImage9.SetActive(false);
				switch (PlayerPrefs.GetInt ("GarageHints2Progress")) {
				case 0:
					hintImage7.SetActive(true);
					break;
				case 1:
					hintImage8.SetActive(true);
					break;
				case 2:
					hintImage9.SetActive(true);
					break;
				}
			}
		} else {
			hintsContainer2.SetActive (false);
			hintImage2.SetActive(false);
			hintImage3.SetActive(false);
			hintImage4.SetActive(false);
			hintImage5.SetActive(false);
			hintImage6.SetActive(false);
		}

		if (!NewPersistentPlayerData.Instance.GetNoAds ()) {
			AdToAppDemoGUI.Instance.ShowBanner ();
		} 

	}
		
	/// <summary>
	/// Each SetCameraTo method disables both the Camera component and the GameObject of six cameras
	/// and enables the seventh.
	/// </summary>
	private void SetCameraToMain() {
		mainCamera.enabled = true;
		mainCamera.gameObject.SetActive (true);
		wheelsAndFrontDampCamera.enabled = false;
		wheelsAndFrontDampCamera.gameObject.SetActive (false);
		backDampCamera.enabled = false;
		backDampCamera.gameObject.SetActive (false);
		glassColorCamera.enabled = false;
		glassColorCamera.gameObject.SetActive (false);
		bodyColorCamera.enabled = false;
		bodyColorCamera.gameObject.SetActive (false);
		backHeadlampsCamera.enabled = false;
		backHeadlampsCamera.gameObject.SetActive (false);
		frontHeadlampsCamera.enabled = false;
		frontHeadlampsCamera.gameObject.SetActive (false);
	}

	/// <summary>
	/// Shared by the wheels, wheels colour and front suspension taps.
	/// </summary>
	private void SetCameraToWheelsAndFrontDamp() {
		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive (false);
		wheelsAndFrontDampCamera.enabled = true;
		wheelsAndFrontDampCamera.gameObject.SetActive (true);
		backDampCamera.enabled = false;
		backDampCamera.gameObject.SetActive (false);
		glassColorCamera.enabled = false;
		glassColorCamera.gameObject.SetActive (false);
		bodyColorCamera.enabled = false;
		bodyColorCamera.gameObject.SetActive (false);
		backHeadlampsCamera.enabled = false;
		backHeadlampsCamera.gameObject.SetActive (false);
		frontHeadlampsCamera.enabled = false;
		frontHeadlampsCamera.gameObject.SetActive (false);
	}

	private void SetCameraToBackDamp() {
		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive (false);
		wheelsAndFrontDampCamera.enabled = false;
		wheelsAndFrontDampCamera.gameObject.SetActive (false);
		backDampCamera.enabled = true;
		backDampCamera.gameObject.SetActive (true);
		glassColorCamera.enabled = false;
		glassColorCamera.gameObject.SetActive (false);
		bodyColorCamera.enabled = false;
		bodyColorCamera.gameObject.SetActive (false);
		backHeadlampsCamera.enabled = false;
		backHeadlampsCamera.gameObject.SetActive (false);
		frontHeadlampsCamera.enabled = false;
		frontHeadlampsCamera.gameObject.SetActive (false);
	}

	private void SetCameraToGlassColor() {
		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive (false);
		wheelsAndFrontDampCamera.enabled = false;
		wheelsAndFrontDampCamera.gameObject.SetActive (false);
		backDampCamera.enabled = false;
		backDampCamera.gameObject.SetActive (false);
		glassColorCamera.enabled = true;
		glassColorCamera.gameObject.SetActive (true);
		bodyColorCamera.enabled = false;
		bodyColorCamera.gameObject.SetActive (false);
		backHeadlampsCamera.enabled = false;
		backHeadlampsCamera.gameObject.SetActive (false);
		frontHeadlampsCamera.enabled = false;
		frontHeadlampsCamera.gameObject.SetActive (false);
	}

	private void SetCameraToBodyColor() {
		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive (false);
		wheelsAndFrontDampCamera.enabled = false;
		wheelsAndFrontDampCamera.gameObject.SetActive (false);
		backDampCamera.enabled = false;
		backDampCamera.gameObject.SetActive (false);
		glassColorCamera.enabled = false;
		glassColorCamera.gameObject.SetActive (false);
		bodyColorCamera.enabled = true;
		bodyColorCamera.gameObject.SetActive (true);
		backHeadlampsCamera.enabled = false;
		backHeadlampsCamera.gameObject.SetActive (false);
		frontHeadlampsCamera.enabled = false;
		frontHeadlampsCamera.gameObject.SetActive (false);
	}

	private void SetCameraToBackHeadlampsColor() {
		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive (false);
		wheelsAndFrontDampCamera.enabled = false;
		wheelsAndFrontDampCamera.gameObject.SetActive (false);
		backDampCamera.enabled = false;
		backDampCamera.gameObject.SetActive (false);
		glassColorCamera.enabled = false;
		glassColorCamera.gameObject.SetActive (false);
		bodyColorCamera.enabled = false;
		bodyColorCamera.gameObject.SetActive (false);
		backHeadlampsCamera.enabled = true;
		backHeadlampsCamera.gameObject.SetActive (true);
		frontHeadlampsCamera.enabled = false;
		frontHeadlampsCamera.gameObject.SetActive (false);
	}

	private void SetCameraToFrontHeadlampsColor() {
		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive (false);
		wheelsAndFrontDampCamera.enabled = false;
		wheelsAndFrontDampCamera.gameObject.SetActive (false);
		backDampCamera.enabled = false;
		backDampCamera.gameObject.SetActive (false);
		glassColorCamera.enabled = false;
		glassColorCamera.gameObject.SetActive (false);
		bodyColorCamera.enabled = false;
		bodyColorCamera.gameObject.SetActive (false);
		backHeadlampsCamera.enabled = false;
		backHeadlampsCamera.gameObject.SetActive (false);
		frontHeadlampsCamera.enabled = true;
		frontHeadlampsCamera.gameObject.SetActive (true);
	}
		
	/// <summary>
	/// Transform passed to every Ta4kaTuning call.
	/// </summary>
	public Transform theCar;

	//hints
	public GameObject hintsContainer;
	/// <summary>
	/// First hint chain. Image 1 shows on the garage screen, image 2 inside menu 1, and images 3 to
	/// 6 in the stats panel, one per stat, driven by HintSpeedDone, HintAccelDone, HintBreakDone
	/// and HintTractionDone. GarageHintsDone is set once all four are done.
	/// </summary>
	public GameObject hintImage1;
	public GameObject hintImage2;
	public GameObject hintImage3;
	public GameObject hintImage4;
	public GameObject hintImage5;
	public GameObject hintImage6;
	/// <summary>
	/// Second chain. Images 7, 8 and 9 match GarageHints2Progress 0, 1 and 2. Progress 3 and
	/// GarageHints2Done 1 are saved when time racing mission 0 is tapped while image 9 is showing.
	/// </summary>
	public GameObject hintsContainer2;
	public GameObject hintImage7;
	public GameObject hintImage8;
	public GameObject hintImage9;
}
