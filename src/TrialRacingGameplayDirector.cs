/*
 * Runs one timed checkpoint race. Start counts the try, shows the first checkpoint and cycles four
 * presentation cameras until ShowMainQuest switches to the main camera; Update advances the timer
 * once StartRaceTimer is called. DoneCheckpoint reveals checkpoints in order, and after the last
 * one FinishMission stops the timer, saves a best time and unlock flag in PlayerPrefs under keys
 * built from thisMissionNum, pays cash and shows the result panel. DropFewSecondsTriggered reworks
 * that result with time removed and pays only the extra cash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrialRacingGameplayDirector : MonoBehaviour {
	// UI
	public GameObject mainQuestContainer;
	public Text mainQuestTimeText;
	public Text mainQuestProgressText;
	// Presentation camera
	float currentPresCamTime = 0;
	/// <summary>
	/// Presentation camera index 0 to 3; UpdateCams wraps it back to 0 after 3.
	/// </summary>
	int currentCamNum = 0;
	bool isPresCam = true;
	float maxPresCamTime = 4;
	// Cameras
	public Camera mainCamera;
	public Camera presCamera1;
	public Camera presCamera2;
	public Camera presCamera3;
	public Camera presCamera4;
    public Text briefingBestResultText;
    public Text briefingTrysText;
	// Checkpoints
	public GameObject[] checkpoints;
	/// <summary>
	/// Index of the checkpoint shown now; RespawnCar uses the same index into respawnPoints and
	/// respawnRotations.
	/// </summary>
	int currentCheckpoint = 0;
    public int thisMissionNum;
	// Race timer
	int raceTimer = 0;
	/// <summary>
	/// raceTimer above is elapsed milliseconds; this is its formatted text, refreshed each frame
	/// while the timer runs.
	/// </summary>
	string raceTimerString = "00:00.000";
	bool raceTimerEnabled = false;
	// Mission complete
	public GameObject missionCompleteContainer;
	public Text missionCompleteSpentTimeText;
	public GameObject missionCompleteBestResultText;
	public Text missionCompleteFinishMissionCashText;
	public Text missionCompleteSpentTimeCashText;
	public Text missionCompleteNoRespawnCashText;
	public int howManyCashForMissionComplete = 100;
	public int howManyCashForBestResult = 1000;
	/// <summary>
	/// RespawnCar sets this to 0, so a single respawn removes this bonus from the finish payout.
	/// </summary>
	public int howManyCashForNoRespawn = 250;
	// Speedometr
	public GameObject speedometrContainer;
	// Controls
	public GameObject controlsContainer;
	// Respawn points
	public Vector3[] respawnPoints;
	public Vector3[] respawnRotations;
    // Drop few seconds button 
    public GameObject dropFewSecondsButton;
    public Text dropFewSecondsButtonText;
    // Cash paid on finish
    int cashPaidOnFinish;

    /// <summary>
    /// Set in Awake; other scripts call into the race through it.
    /// </summary>
    public static TrialRacingGameplayDirector Instance { get; private set; }

    /// <summary>
    /// Disables the main and all four presentation cameras, then enables one: 0 to 3 pick
    /// presCamera1 to presCamera4, and any other value such as -1 picks mainCamera.
    /// </summary>
    private void setCamera(int camNum) {
        mainCamera.enabled = false;
        mainCamera.gameObject.SetActive(false);
        presCamera1.enabled = false;
        presCamera1.gameObject.SetActive(false);
        presCamera2.enabled = false;
        presCamera2.gameObject.SetActive(false);
        presCamera3.enabled = false;
        presCamera3.gameObject.SetActive(false);
        presCamera4.enabled = false;
        presCamera4.gameObject.SetActive(false);

        switch (camNum) {
            case 0:
                presCamera1.enabled = true;
                presCamera1.gameObject.SetActive(true);
                break;

            case 1:
                presCamera2.enabled = true;
                presCamera2.gameObject.SetActive(true);
                break;

            case 2:
                presCamera3.enabled = true;
                presCamera3.gameObject.SetActive(true);
                break;

            case 3:
                presCamera4.enabled = true;
                presCamera4.gameObject.SetActive(true);
                break;

            default:
                mainCamera.enabled = true;
                mainCamera.gameObject.SetActive(true);
                break;
        }
    }

	public void StopPresCam() {
		isPresCam = false;
		setCamera(-1);
	}

	public void StartPresCam() {
		isPresCam = true;
		setCamera(0);
	}

	public void ShowMainQuest() {
		mainQuestContainer.SetActive(true);
		StopPresCam();
	}

	public void HideMainQuest() {
		mainQuestContainer.SetActive(false);
		StartPresCam();
	}

	/// <summary>
	/// With 3 checkpoints the third call makes currentCheckpoint 3, equal to Length, and finishes
	/// the mission; earlier calls activate the next checkpoint and update the progress text.
	/// </summary>
	public void DoneCheckpoint() {
		currentCheckpoint += 1;
		if(currentCheckpoint == checkpoints.Length) {
            FinishMission();
		}
		else {
			checkpoints[currentCheckpoint].SetActive(true);
			mainQuestProgressText.text = "Чекпоинты: " + currentCheckpoint + " из " + checkpoints.Length;
		}
	}

	void FinishMission() {
		raceTimerEnabled = false;

        // Seconds offered by the drop button are a tenth of the race time, truncated; e.g. 95,400
        // ms gives 9, and anything under 10,000 ms gives 0, which is raised to 1.
        int droppedSeconds = (int)(raceTimer / 10000f);
        if (droppedSeconds == 0) droppedSeconds = 1;
        dropFewSecondsButtonText.text = "Скинуть\n" + droppedSeconds + " секунд!";

        int thisRaceWin = 0;
        int bestResult = UnityEngine.PlayerPrefs.GetInt("trialRacingBestResult" + thisMissionNum);
        // GetInt gives 0 when nothing is stored, so 0 means no record yet; a time equal to the
        // record does not count as a new best.
        if(bestResult == 0 || bestResult > raceTimer) {
			PlayerPrefs.SetInt("trialRacingBestResult" + thisMissionNum, raceTimer);
			missionCompleteBestResultText.SetActive(true);
			missionCompleteSpentTimeText.text = raceTimerString;
            thisRaceWin = howManyCashForBestResult;
        } else {
            missionCompleteSpentTimeText.text = raceTimerString + " (Лучший результат: " + ConvertMillisecondsToNiceString(bestResult) + ")";
            thisRaceWin = 0;
        }

        // Missions below 4 unlock the key numbered thisMissionNum + 2, e.g. mission 1 sets
        // isTrialRacingMission3Opened.
        if(thisMissionNum < 4) {
            PlayerPrefs.SetInt("isTrialRacingMission" + (thisMissionNum + 2) + "Opened", 1);
        }

		PlayerPrefs.Save();

		speedometrContainer.SetActive(false);
		missionCompleteContainer.SetActive(true);

		missionCompleteFinishMissionCashText.text = "+" + howManyCashForMissionComplete;
		missionCompleteSpentTimeCashText.text = "+" + thisRaceWin;
		missionCompleteNoRespawnCashText.text = "+" + howManyCashForNoRespawn;

		controlsContainer.SetActive(false);
		mainQuestContainer.SetActive(false);

        GameMenusDirectorScript.Instance.PauseAds();

		// Handbrake on and all other drive flags off, so VehicleButtonInput feeds the car braking
		// only once the controls are hidden.
		DriveControllerScript.instance.HandBreak = true;
		DriveControllerScript.instance.LeftSteer = false;
		DriveControllerScript.instance.Reverse = false;
		DriveControllerScript.instance.RightSteer = false;
		DriveControllerScript.instance.Throttle = false;

        // Stored so DropFewSecondsTriggered can pay only the difference; e.g. 100 + 1000 + 250 =
        // 1350 for a new best with no respawn.
        cashPaidOnFinish = howManyCashForMissionComplete + thisRaceWin + howManyCashForNoRespawn;
        NewPersistentPlayerData.Instance.RewardPlayerWithCash(cashPaidOnFinish);

        AnalyticsDirector.Instance.DoneTrialRacing(thisMissionNum);
    }

    /// <summary>
    /// Marks a pending drop on the menu director and requests a rewarded ad; the time itself is
    /// only removed in DropFewSecondsTriggered.
    /// </summary>
    public void DropFewSeconds() {
        GameMenusDirectorScript.Instance.IneedToDropFewSeconds();
        AdToAppDemoGUI.Instance.ShowRewarded();
    }

    /// <summary>
    /// Hiding the button first means it cannot be pressed again on this result screen.
    /// </summary>
    public void DropFewSecondsTriggered() {
        dropFewSecondsButton.SetActive(false);

        // Same formula as FinishMission, so the amount removed matches the button text; e.g.
        // 95,400 ms loses 9,000 ms and becomes 86,400.
        int droppedSeconds = (int)(raceTimer / 10000f);
        if (droppedSeconds == 0) droppedSeconds = 1;
        raceTimer -= droppedSeconds * 1000;

        raceTimerString = ConvertMillisecondsToNiceString(raceTimer);

        int thisRaceWin = 0;
        int bestResult = UnityEngine.PlayerPrefs.GetInt("trialRacingBestResult" + thisMissionNum);
        // If FinishMission already saved this run as the record, the reduced time still beats it
        // and replaces it.
        if (bestResult == 0 || bestResult > raceTimer) {
            PlayerPrefs.SetInt("trialRacingBestResult" + thisMissionNum, raceTimer);
            missionCompleteBestResultText.SetActive(true);
            missionCompleteSpentTimeText.text = raceTimerString;
            thisRaceWin = howManyCashForBestResult;
        }
        else {
            missionCompleteSpentTimeText.text = raceTimerString + " (Лучший результат: " + ConvertMillisecondsToNiceString(bestResult) + ")";
            thisRaceWin = 0;
        }

        if (thisMissionNum < 4) {
            PlayerPrefs.SetInt("isTrialRacingMission" + (thisMissionNum + 2) + "Opened", 1);
        }

        PlayerPrefs.Save();

        missionCompleteFinishMissionCashText.text = "+" + howManyCashForMissionComplete;
        missionCompleteSpentTimeCashText.text = "+" + thisRaceWin;
        missionCompleteNoRespawnCashText.text = "+" + howManyCashForNoRespawn;

        // Pays the new total minus cashPaidOnFinish: 1350 after 1350 adds nothing, while 1350
        // after 350 (best-result bonus earned only now) adds 1000.
        NewPersistentPlayerData.Instance.RewardPlayerWithCash(howManyCashForMissionComplete + thisRaceWin + howManyCashForNoRespawn - cashPaidOnFinish);
    }

    /// <summary>
    /// Forfeits the no-respawn bonus, puts the car at the current checkpoint's respawn pose, and
    /// sends RespawnMessage to the car's components; VehicleButtonInput's handler queues a vehicle
    /// reset for its next FixedUpdate.
    /// </summary>
    public void RespawnCar() {
		howManyCashForNoRespawn = 0;
		GameplayDirector.Instance.theCar.transform.position = respawnPoints[currentCheckpoint];
		GameplayDirector.Instance.theCar.transform.eulerAngles = respawnRotations[currentCheckpoint];
		GameplayDirector.Instance.theCar.SendMessage("RespawnMessage");
	}

	public void TapOnShareResult() {
		NativeFunctons.Instance.shareImage1();
	}

	/// <summary>
	/// raceTimer is not reset, so stopping and starting again pauses the race time rather than
	/// restarting it.
	/// </summary>
	public void StartRaceTimer() {
		raceTimerEnabled = true;
	}

	public void StopRaceTimer() {
		raceTimerEnabled = false;
	}

	/// <summary>
	/// The try counter is saved before the briefing is built, so the count shown includes this try.
	/// </summary>
	void Start() {
		int trys = UnityEngine.PlayerPrefs.GetInt("trialRacingTrys" + thisMissionNum);
		UnityEngine.PlayerPrefs.SetInt("trialRacingTrys" + thisMissionNum, ++trys);
		UnityEngine.PlayerPrefs.Save();
		// Hide all checkpoints except first
		for(int i = 1; i < checkpoints.Length; i++) {
			checkpoints[i].SetActive(false);
		}
		// currentCheckpoint is 0 here; an empty checkpoints array would throw at this index.
		checkpoints[currentCheckpoint].SetActive(true);

		// Trial racing briefing setup
		briefingTrysText.text = "Количество попыток: " + PlayerPrefs.GetInt("trialRacingTrys" + thisMissionNum);
		int bestResult = UnityEngine.PlayerPrefs.GetInt("trialRacingBestResult" + thisMissionNum);
		if(bestResult > 0) {
            briefingBestResultText.text = "Лучший результат: " + ConvertMillisecondsToNiceString(bestResult);
        }

		mainQuestProgressText.text = "Чекпоинты: " + currentCheckpoint + " из " + checkpoints.Length;

		StartPresCam();

		GameplayDirector.Instance.theCar.transform.position = respawnPoints[0];
		GameplayDirector.Instance.theCar.transform.eulerAngles = respawnRotations[0];

        AnalyticsDirector.Instance.StartTrialRacing(thisMissionNum);
    }

    /// <summary>
    /// Formats milliseconds as MM:SS.mmm with zero padding; e.g. 75,042 gives mins 1, secs 15, hms
    /// 42, so "01:15.042". Minutes above 99 print all their digits.
    /// </summary>
    string ConvertMillisecondsToNiceString(int ms) {
        int mins = Mathf.FloorToInt(ms / 60000f);
        int secs;
        int hms;
        if(mins > 0) {
            secs = Mathf.FloorToInt((ms - mins * 60000) / 1000f);
            if (secs > 0) {
                hms = ms - secs * 1000 - mins * 60000;
            } else {
                hms = ms - mins * 60000;
            }
        } else {
            secs = Mathf.FloorToInt(ms / 1000f);
            if(secs > 0) {
                hms = ms - secs * 1000;
            }
            else {
                hms = ms;
            }
        }
        
        string minString = null; 
        string secString = null;
        string hmsString = null;

        if(mins >= 0 && mins < 10) {
            minString = "0" + mins;
        } else {
            minString = "" + mins;
        }

        if(secs >= 0 && secs < 10) {
            secString = "0" + secs;
        } else {
            secString = "" + secs;
        }

        if (hms >= 0 && hms < 10) {
            hmsString = "00" + hms;
        } else if(hms >= 10 && hms < 100) {
            hmsString = "0" + hms;
        } else {
            hmsString = "" + hms;
        }

        return minString + ":" + secString + "." + hmsString;
    }

	void Update() {
		if(raceTimerEnabled) {
			// The cast truncates each frame's time, e.g. a 16.7 ms frame adds 16.
			raceTimer += (int)(Time.deltaTime * 1000f);
			raceTimerString = ConvertMillisecondsToNiceString(raceTimer);
			mainQuestTimeText.text = "Время: " + raceTimerString;
		}

		if(isPresCam) UpdateCams();
	}

	void UpdateCams() {
		currentPresCamTime += Time.deltaTime;
		if(currentPresCamTime >= maxPresCamTime) {
			currentPresCamTime = 0;
			// Increments currentCamNum and copies it; reaching 4 resets both to 0, so the order
			// runs 1, 2, 3, 0.
			int camNum = currentCamNum += 1;
			if(camNum >= 4) {
				camNum = 0;
				currentCamNum = 0;
			}
			setCamera(camNum);
		}
	}

	/// <summary>
	/// Awake runs before any Start in the scene, so Instance is ready when other scripts start.
	/// </summary>
	void Awake() {
		Instance = this;
	}
}
