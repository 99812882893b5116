/*
 * Turns each named game action into one Unity Analytics custom event; Instance is set in Awake,
 * and the object is kept across scene loads. Every public method passes its own name and a fixed
 * key to Send. BuyWheel(3), for example, sends "BuyWheel" with wheel=3. The two ad-removal events
 * carry empty data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends one custom event per call, named after the call, with its number where it has one.
/// </summary>
public class AnalyticsDirector : MonoBehaviour {
	public static AnalyticsDirector Instance { get; private set; }

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void StartTrialRacing(int missionNum) { Send("StartTrialRacing", "mission", missionNum); }
	public void DoneTrialRacing(int missionNum) { Send("DoneTrialRacing", "mission", missionNum); }
	public void TryLuck(int cash) { Send("TryLuck", "cash", cash); }
	public void BuyGlassColor(int colorNum) { Send("BuyGlassColor", "color", colorNum); }
	public void BuyWheelColor(int colorNum) { Send("BuyWheelColor", "color", colorNum); }
	public void BuyBodyColor(int colorNum) { Send("BuyBodyColor", "color", colorNum); }
	public void BuyRearLightsColor(int colorNum) { Send("BuyRearLightsColor", "color", colorNum); }
	public void BuyFrontLightsColor(int colorNum) { Send("BuyFrontLightsColor", "color", colorNum); }
	public void BuyFrontDamp(int dampNum) { Send("BuyFrontDamp", "damp", dampNum); }
	public void BuyRearDamp(int dampNum) { Send("BuyRearDamp", "damp", dampNum); }
	public void BuyWheel(int wheelNum) { Send("BuyWheel", "wheel", wheelNum); }
	public void RemoveAdsForVirtualCash() { Analytics.CustomEvent("RemoveAdsForVirtualCash", new Dictionary<string, object>()); }
	public void RemoveAdsForRealCash() { Analytics.CustomEvent("RemoveAdsForRealCash", new Dictionary<string, object>()); }

	/// <summary>
	/// Builds a one-entry dictionary, so each event carries exactly one parameter.
	/// </summary>
	void Send(string eventName, string key, int number) {
		Analytics.CustomEvent(eventName, new Dictionary<string, object> { { key, number } });
	}
}
