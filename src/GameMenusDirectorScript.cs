using UnityEngine;

/// <summary>
/// The gameplay scenes' menus: ads at the pause, and the request that makes the next rewarded
/// video cut the race time.
/// </summary>
public class GameMenusDirectorScript : MonoBehaviour {
	// Read and cleared by AdToAppDemoGUI when a rewarded video is finished
	public bool needToDropFewSeconds = false;

	public static GameMenusDirectorScript Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	public void IneedToDropFewSeconds() {
		needToDropFewSeconds = true;
	}

	public void PauseAds() {
		if (!NewPersistentPlayerData.Instance.GetNoAds()) {
			if (Random.Range(0, 100) < NewPersistentPlayerData.ADS_PROCK_CHANSE_PERCENTAGE) {
				AdToAppDemoGUI.Instance.ShowVideo();
			}
		}
	}
}
