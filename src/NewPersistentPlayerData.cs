/*
 * Keeps the player's in-game cash, bought car customisations, Priora stat upgrades, unlocked
 * missions and the ad-removal flag, and mirrors every value in PlayerPrefs so it survives a
 * restart. Awake publishes the component through the static Instance, loads everything with
 * initPersistentData and attaches RewardedForIAP to IAPDirector.Rewarded; Refresh repeats the load
 * on demand. Most Buy methods follow one path: check the cash against a price constant and check
 * the index range, subtract the price, write the balance and the unlock flag, record the new pick,
 * call PlayerPrefs.Save once and, for most purchases, notify AnalyticsDirector. Getters read only
 * the in-memory fields, so they show storage as of the last load or the last write made through
 * this class. Index 0 of each catalogue is open from the start and is never sold.
 */
using UnityEngine;

public class NewPersistentPlayerData : MonoBehaviour 
{
	public const int ADS_PROCK_CHANSE_PERCENTAGE = 45;

	/// <summary>
	/// Added once, on the first load that finds the gotFirstHandCash key unset; see
	/// initPersistentData.
	/// </summary>
	public const int FIRST_HAND_CASH = 200;
	
	/// <summary>
	/// Colour prices are charged per colour index 1–8 of the given part. Index 0, white, is never
	/// sold, because its opened field starts true.
	/// </summary>
	public const int GLASS_COLOR_PRICE = 300;
	public const int WHEELS_COLOR_PRICE = 450;
	public const int BODY_COLOR_PRICE = 1200;
	public const int BACK_HEADLAMPS_COLOR_PRICE = 250;
	public const int FRONT_HEADLAMPS_COLOR_PRICE = 300;
	
	/// <summary>
	/// The damper prices apply to indices 1–4 only. Index 0 is the 100 damper, which starts opened.
	/// </summary>
	public const int FRONT_DAMP_PRICE = 1800;
	public const int BACK_DAMP_PRICE = 1800;
	/// <summary>
	/// Charged for each wheel model index 1–4. Index 0 maps to isWheel1Opened, which starts opened.
	/// </summary>
	public const int WHEEL_PRICE = 1500;
	
	/// <summary>
	/// Price used by BuyNoAdsForCash, in the same in-game units as every other price. It is
	/// compared against playerCash the same way.
	/// </summary>
	public const int NO_ADS_PRICE = 980000;
	
	/// <summary>
	/// One price ladder serves all four Priora stats. PRICE_n is charged while a stat stands at
	/// n×10, so levels 10 to 90 cost 50 up to 12000, and a stat at 100 has no next price. Taking
	/// one stat from 10 to 100 costs 50+250+800+1600+3000+5000+7000+9500+12000 = 39200, and all
	/// four stats cost 156800.
	/// </summary>
	public const int PRIORA_UPGRADE_PRICE_1 = 50;
	public const int PRIORA_UPGRADE_PRICE_2 = 250;
	public const int PRIORA_UPGRADE_PRICE_3 = 800;
	public const int PRIORA_UPGRADE_PRICE_4 = 1600;
	public const int PRIORA_UPGRADE_PRICE_5 = 3000;
	public const int PRIORA_UPGRADE_PRICE_6 = 5000;
	public const int PRIORA_UPGRADE_PRICE_7 = 7000;
	public const int PRIORA_UPGRADE_PRICE_8 = 9500;
	public const int PRIORA_UPGRADE_PRICE_9 = 12000;
	
	/// <summary>
	/// The number in each name is the 1-based mission number, while the Get and Buy methods take a
	/// 0-based index. Index 1 therefore pays the _2_ price, and index 0, the first mission, has no
	/// price.
	/// </summary>
	public const int TIME_RACING_MISSION_2_OPEN_PRICE = 1000;
	public const int TIME_RACING_MISSION_3_OPEN_PRICE = 2400;
	public const int TIME_RACING_MISSION_4_OPEN_PRICE = 5000;
	public const int TIME_RACING_MISSION_5_OPEN_PRICE = 10000;
	
	/// <summary>
	/// Same 1000, 2400, 5000, 10000 ladder as the time missions, for radar indices 1–4.
	/// </summary>
	public const int RADAR_RACING_MISSION_2_OPEN_PRICE = 1000;
	public const int RADAR_RACING_MISSION_3_OPEN_PRICE = 2400;
	public const int RADAR_RACING_MISSION_4_OPEN_PRICE = 5000;
	public const int RADAR_RACING_MISSION_5_OPEN_PRICE = 10000;
	
	/// <summary>
	/// Same ladder again for trial indices 1–4.
	/// </summary>
	public const int TRIAL_RACING_MISSION_2_OPEN_PRICE = 1000;
	public const int TRIAL_RACING_MISSION_3_OPEN_PRICE = 2400;
	public const int TRIAL_RACING_MISSION_4_OPEN_PRICE = 5000;
	public const int TRIAL_RACING_MISSION_5_OPEN_PRICE = 10000;
	
	/// <summary>
	/// Charged by BuyFreeRidePromzonaMission. That mission has no index.
	/// </summary>
	public const int FREE_RIDE_PROMZONA_OPEN_PRICE = 5000;
	
	/// <summary>
	/// Awake assigns this with no check for an existing instance. If another copy of this component
	/// awakens later, it takes the reference over.
	/// </summary>
	public static NewPersistentPlayerData Instance { get; private set; }
	
	/////////////////////////////////////////////////////////////  Вся внутренняя игровая валюта
	private bool is75FrontDampOpened = false;
	/// <summary>
	/// Damper unlock flags: purchase indices 1, 2, 3 and 4 set the 75, 50, 25 and 0 fields. Like
	/// every purchasable flag here, they start false and are reloaded from PlayerPrefs in
	/// initPersistentData.
	/// </summary>
	private bool is50FrontDampOpened = false;
	private bool is25FrontDampOpened = false;
	private bool is0FrontDampOpened = false;
	/// <summary>
	/// Selected front damper index, 0–4, using the GetIsFrontDampOpened mapping. A missing key
	/// loads as 0, the damper that is open by default.
	/// </summary>
	private int pickedFrontDamp = 0;
	
	private bool is75BackDampOpened = false;
	private bool is50BackDampOpened = false;
	private bool is25BackDampOpened = false;
	private bool is0BackDampOpened = false;
	/// <summary>
	/// Selected rear damper index, with the same 0–4 mapping and default as the front.
	/// </summary>
	private int pickedBackDamp = 0;
	
	/// <summary>
	/// All five colour groups share one index order: 1 black, 2 pink, 3 blue, 4 green, 5 red, 6
	/// dark blue, 7 yellow, 8 orange. Index 0 is the white field declared further down.
	/// </summary>
	private bool isGlassBlackColorOpened = false;
	private bool isGlassPinkColorOpened = false;
	private bool isGlassBlueColorOpened = false;
	private bool isGlassGreenColorOpened = false;
	private bool isGlassRedColorOpened = false;
	private bool isGlassDarkBlueColorOpened = false;
	private bool isGlassYellowColorOpened = false;
	private bool isGlassOrangeColorOpened = false;
	/// <summary>
	/// Selected glass colour index. 0 selects white, which always reports opened.
	/// </summary>
	private int pickedGlassColor = 0;
	
	private bool isWheelsBlackColorOpened = false;
	private bool isWheelsPinkColorOpened = false;
	private bool isWheelsBlueColorOpened = false;
	private bool isWheelsGreenColorOpened = false;
	private bool isWheelsRedColorOpened = false;
	private bool isWheelsDarkBlueColorOpened = false;
	private bool isWheelsYellowColorOpened = false;
	private bool isWheelsOrangeColorOpened = false;
	/// <summary>
	/// Selected wheel rim colour index, 0–8 in the shared colour order.
	/// </summary>
	private int pickedWheelsColor = 0;
	
	private bool isBodyBlackColorOpened = false;
	private bool isBodyPinkColorOpened = false;
	private bool isBodyBlueColorOpened = false;
	private bool isBodyGreenColorOpened = false;
	private bool isBodyRedColorOpened = false;
	private bool isBodyDarkBlueColorOpened = false;
	private bool isBodyYellowColorOpened = false;
	private bool isBodyOrangeColorOpened = false;
	/// <summary>
	/// Selected body colour index, 0–8 in the shared colour order.
	/// </summary>
	private int pickedBodyColor = 0;
	
	private bool isBackHeadlampsBlackColorOpened = false;
	private bool isBackHeadlampsPinkColorOpened = false;
	private bool isBackHeadlampsBlueColorOpened = false;
	private bool isBackHeadlampsGreenColorOpened = false;
	private bool isBackHeadlampsRedColorOpened = false;
	private bool isBackHeadlampsDarkBlueColorOpened = false;
	private bool isBackHeadlampsYellowColorOpened = false;
	private bool isBackHeadlampsOrangeColorOpened = false;
	/// <summary>
	/// Selected rear lamp colour index, 0–8 in the shared colour order.
	/// </summary>
	private int pickedBackHeadlampsColor = 0;
	
	private bool isFrontHeadlampsBlackColorOpened = false;
	private bool isFrontHeadlampsPinkColorOpened = false;
	private bool isFrontHeadlampsBlueColorOpened = false;
	private bool isFrontHeadlampsGreenColorOpened = false;
	private bool isFrontHeadlampsRedColorOpened = false;
	private bool isFrontHeadlampsDarkBlueColorOpened = false;
	private bool isFrontHeadlampsYellowColorOpened = false;
	private bool isFrontHeadlampsOrangeColorOpened = false;
	/// <summary>
	/// Selected front lamp colour index, 0–8 in the shared colour order.
	/// </summary>
	private int pickedFrontHeadlampsColor = 0;
	
	/// <summary>
	/// Wheel model flags: purchase index 1–4 maps to isWheel2Opened through isWheel5Opened, so the
	/// number in the field name is the index plus one.
	/// </summary>
	private bool isWheel2Opened = false;
	private bool isWheel3Opened = false;
	private bool isWheel4Opened = false;
	private bool isWheel5Opened = false;
	/// <summary>
	/// Selected wheel model index, 0–4. A missing key loads as 0, which is isWheel1Opened.
	/// </summary>
	private int pickedWheel = 0;
	
	/// <summary>
	/// Mission unlock flags for indices 1–4. Index 0 of each mode uses the Mission1 fields declared
	/// further down, which start true.
	/// </summary>
	private bool isTimeRacingMission2Opened = false;
	private bool isTimeRacingMission3Opened = false;
	private bool isTimeRacingMission4Opened = false;
	private bool isTimeRacingMission5Opened = false;
	
	private bool isRadarRacingMission2Opened = false;
	private bool isRadarRacingMission3Opened = false;
	private bool isRadarRacingMission4Opened = false;
	private bool isRadarRacingMission5Opened = false;
	
	private bool isTrialRacingMission2Opened = false;
	private bool isTrialRacingMission3Opened = false;
	private bool isTrialRacingMission4Opened = false;
	private bool isTrialRacingMission5Opened = false;
	
	/// <summary>
	/// Set only by BuyFreeRidePromzonaMission and reloaded from its own key.
	/// </summary>
	private bool isFreeRidePromzonaMissionOpened = false;
	
	/// <summary>
	/// Set only by OpenFreeRideMission, which charges nothing.
	/// </summary>
	private bool isFreeRideMissionOpened = false;
	
	/// <summary>
	/// Balance in the same units as all price constants. Every change this class makes to it is
	/// followed by writing the playerCash key.
	/// </summary>
	private int playerCash = 0;
	
	/// <summary>
	/// True once ads are removed by cash, by a store purchase or for free. Nothing in this class
	/// sets it back to false.
	/// </summary>
	private bool noAds = false;
	
	/// <summary>
	/// The Priora is car index 0, the only car index the car methods answer for. Its four stats
	/// start at 10 and rise in steps of 10 up to 100.
	/// </summary>
	private bool isPrioraOpened = true;
	private int prioraSpeed = 10;
	private int prioraAccel = 10;
	private int prioraBreak = 10;
	private int prioraTraction = 10;
	
	/// <summary>
	/// These defaults are never read from or written to PlayerPrefs. Whatever storage holds, index
	/// 0 of each catalogue reports opened.
	/// </summary>
	private bool is100FrontDampOpened = true;
	private bool is100BackDampOpened = true;
	
	private bool isGlassWhiteColorOpened = true;
	private bool isWheelsWhiteColorOpened = true;
	private bool isBodyWhiteColorOpened = true;
	private bool isBackHeadlampsWhiteColorOpened = true;
	private bool isFrontHeadlampsWhiteColorOpened = true;
	
	private bool isWheel1Opened = true;
	
	private bool isTimeRacingMission1Opened = true;
	private bool isRadarRacingMission1Opened = true;
	private bool isTrialRacingMission1Opened = true;
	/////////////////////////////////////////////////////////////
	
	public void Refresh()
	{
		// Reloads every stored field from PlayerPrefs and overwrites the in-memory values. Use it
		// when another code path may have written the same keys directly.
		initPersistentData();
	}
	
	/// <summary>
	/// Relies on PlayerPrefs.GetInt returning 0 for a missing key. Flags count as opened only when
	/// they equal 1, picked indices default to 0, and a 0 for the first-cash marker or any stat is
	/// taken to mean the value was never stored.
	/// </summary>
	private void initPersistentData()
	{
		// The balance is read first so that the first-cash grant below adds to the stored value
		// rather than to the field's initial 0.
		playerCash = PlayerPrefs.GetInt("playerCash");
		
		// On a fresh install the marker reads 0: the player gets 0 + 200 = 200, and the marker is
		// set to 1 so the grant happens only once. Both keys reach storage at the single Save in
		// this block.
		bool needsFirstHandCash = PlayerPrefs.GetInt("gotFirstHandCash") == 0;
		if(needsFirstHandCash)
		{
			PlayerPrefs.SetInt("gotFirstHandCash", 1);
			playerCash += FIRST_HAND_CASH;
			PlayerPrefs.SetInt("playerCash", playerCash);
			PlayerPrefs.Save();
		}
		
		// A stored 0 is treated as first launch and reseeded to 10, the lowest level the upgrade
		// tables know. Any other stored value is kept as it is, so a value outside 10–100 matches
		// no upgrade price.
		prioraSpeed = PlayerPrefs.GetInt("prioraSpeed");
		if(prioraSpeed == 0)
		{
			PlayerPrefs.SetInt("prioraSpeed", 10);
			PlayerPrefs.Save();
			prioraSpeed = 10;
		}
		
		// Same zero-means-unset reseed to 10 for acceleration.
		prioraAccel = PlayerPrefs.GetInt("prioraAccel");
		if(prioraAccel == 0)
		{
			PlayerPrefs.SetInt("prioraAccel", 10);
			PlayerPrefs.Save();
			prioraAccel = 10;
		}
		
		// Same reseed for the brake stat, under its prioraBreak key.
		prioraBreak = PlayerPrefs.GetInt("prioraBreak");
		if(prioraBreak == 0)
		{
			PlayerPrefs.SetInt("prioraBreak", 10);
			PlayerPrefs.Save();
			prioraBreak = 10;
		}
		
		// Same reseed for traction. After these four blocks no Priora stat can hold 0 in memory.
		prioraTraction = PlayerPrefs.GetInt("prioraTraction");
		if(prioraTraction == 0)
		{
			PlayerPrefs.SetInt("prioraTraction", 10);
			PlayerPrefs.Save();
			prioraTraction = 10;
		}
		
		
		
		// Only an exact stored 1 counts as opened; any other number reads as false. Buy methods
		// write 1, so a stored 2 would read as locked.
		is75FrontDampOpened = PlayerPrefs.GetInt("is75FrontDampOpened") == 1 ? true : false;
		is50FrontDampOpened = PlayerPrefs.GetInt("is50FrontDampOpened") == 1 ? true : false;
		is25FrontDampOpened = PlayerPrefs.GetInt("is25FrontDampOpened") == 1 ? true : false;
		is0FrontDampOpened = PlayerPrefs.GetInt("is0FrontDampOpened") == 1 ? true : false;
		// Any stored integer is accepted here, including one outside 0–4.
		pickedFrontDamp = PlayerPrefs.GetInt("pickedFrontDamp");
		
		is75BackDampOpened = PlayerPrefs.GetInt("is75BackDampOpened") == 1 ? true : false;
		is50BackDampOpened = PlayerPrefs.GetInt("is50BackDampOpened") == 1 ? true : false;
		is25BackDampOpened = PlayerPrefs.GetInt("is25BackDampOpened") == 1 ? true : false;
		is0BackDampOpened = PlayerPrefs.GetInt("is0BackDampOpened") == 1 ? true : false;
		pickedBackDamp = PlayerPrefs.GetInt("pickedBackDamp");
		
		isGlassBlackColorOpened = PlayerPrefs.GetInt("isGlassBlackColorOpened") == 1 ? true : false;
		isGlassPinkColorOpened = PlayerPrefs.GetInt("isGlassPinkColorOpened") == 1 ? true : false;
		isGlassBlueColorOpened = PlayerPrefs.GetInt("isGlassBlueColorOpened") == 1 ? true : false;
		isGlassGreenColorOpened = PlayerPrefs.GetInt("isGlassGreenColorOpened") == 1 ? true : false;
		isGlassRedColorOpened = PlayerPrefs.GetInt("isGlassRedColorOpened") == 1 ? true : false;
		isGlassDarkBlueColorOpened = PlayerPrefs.GetInt("isGlassDarkBlueColorOpened") == 1 ? true : false;
		isGlassYellowColorOpened = PlayerPrefs.GetInt("isGlassYellowColorOpened") == 1 ? true : false;
		isGlassOrangeColorOpened = PlayerPrefs.GetInt("isGlassOrangeColorOpened") == 1 ? true : false;
		pickedGlassColor = PlayerPrefs.GetInt("pickedGlassColor");
		
		isWheelsBlackColorOpened = PlayerPrefs.GetInt("isWheelsBlackColorOpened") == 1 ? true : false;
		isWheelsPinkColorOpened = PlayerPrefs.GetInt("isWheelsPinkColorOpened") == 1 ? true : false;
		isWheelsBlueColorOpened = PlayerPrefs.GetInt("isWheelsBlueColorOpened") == 1 ? true : false;
		isWheelsGreenColorOpened = PlayerPrefs.GetInt("isWheelsGreenColorOpened") == 1 ? true : false;
		isWheelsRedColorOpened = PlayerPrefs.GetInt("isWheelsRedColorOpened") == 1 ? true : false;
		isWheelsDarkBlueColorOpened = PlayerPrefs.GetInt("isWheelsDarkBlueColorOpened") == 1 ? true : false;
		isWheelsYellowColorOpened = PlayerPrefs.GetInt("isWheelsYellowColorOpened") == 1 ? true : false;
		isWheelsOrangeColorOpened = PlayerPrefs.GetInt("isWheelsOrangeColorOpened") == 1 ? true : false;
		pickedWheelsColor = PlayerPrefs.GetInt("pickedWheelsColor");
		
		isBodyBlackColorOpened = PlayerPrefs.GetInt("isBodyBlackColorOpened") == 1 ? true : false;
		isBodyPinkColorOpened = PlayerPrefs.GetInt("isBodyPinkColorOpened") == 1 ? true : false;
		isBodyBlueColorOpened = PlayerPrefs.GetInt("isBodyBlueColorOpened") == 1 ? true : false;
		isBodyGreenColorOpened = PlayerPrefs.GetInt("isBodyGreenColorOpened") == 1 ? true : false;
		isBodyRedColorOpened = PlayerPrefs.GetInt("isBodyRedColorOpened") == 1 ? true : false;
		isBodyDarkBlueColorOpened = PlayerPrefs.GetInt("isBodyDarkBlueColorOpened") == 1 ? true : false;
		isBodyYellowColorOpened = PlayerPrefs.GetInt("isBodyYellowColorOpened") == 1 ? true : false;
		isBodyOrangeColorOpened = PlayerPrefs.GetInt("isBodyOrangeColorOpened") == 1 ? true : false;
		pickedBodyColor = PlayerPrefs.GetInt("pickedBodyColor");
		
		isBackHeadlampsBlackColorOpened = PlayerPrefs.GetInt("isBackHeadlampsBlackColorOpened") == 1 ? true : false;
		isBackHeadlampsPinkColorOpened = PlayerPrefs.GetInt("isBackHeadlampsPinkColorOpened") == 1 ? true : false;
		isBackHeadlampsBlueColorOpened = PlayerPrefs.GetInt("isBackHeadlampsBlueColorOpened") == 1 ? true : false;
		isBackHeadlampsGreenColorOpened = PlayerPrefs.GetInt("isBackHeadlampsGreenColorOpened") == 1 ? true : false;
		isBackHeadlampsRedColorOpened = PlayerPrefs.GetInt("isBackHeadlampsRedColorOpened") == 1 ? true : false;
		isBackHeadlampsDarkBlueColorOpened = PlayerPrefs.GetInt("isBackHeadlampsDarkBlueColorOpened") == 1 ? true : false;
		isBackHeadlampsYellowColorOpened = PlayerPrefs.GetInt("isBackHeadlampsYellowColorOpened") == 1 ? true : false;
		isBackHeadlampsOrangeColorOpened = PlayerPrefs.GetInt("isBackHeadlampsOrangeColorOpened") == 1 ? true : false;
		pickedBackHeadlampsColor = PlayerPrefs.GetInt("pickedBackHeadlampsColor");
		
		isFrontHeadlampsBlackColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsBlackColorOpened") == 1 ? true : false;
		isFrontHeadlampsPinkColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsPinkColorOpened") == 1 ? true : false;
		isFrontHeadlampsBlueColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsBlueColorOpened") == 1 ? true : false;
		isFrontHeadlampsGreenColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsGreenColorOpened") == 1 ? true : false;
		isFrontHeadlampsRedColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsRedColorOpened") == 1 ? true : false;
		isFrontHeadlampsDarkBlueColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsDarkBlueColorOpened") == 1 ? true : false;
		isFrontHeadlampsYellowColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsYellowColorOpened") == 1 ? true : false;
		isFrontHeadlampsOrangeColorOpened = PlayerPrefs.GetInt("isFrontHeadlampsOrangeColorOpened") == 1 ? true : false;
		// The wheel-model pick is loaded in this block and the front-lamp pick in the next. Each
		// still reads its own key, so the resulting fields match storage.
		pickedWheel = PlayerPrefs.GetInt("pickedWheel");
		
		isWheel2Opened = PlayerPrefs.GetInt("isWheel2Opened") == 1 ? true : false;
		isWheel3Opened = PlayerPrefs.GetInt("isWheel3Opened") == 1 ? true : false;
		isWheel4Opened = PlayerPrefs.GetInt("isWheel4Opened") == 1 ? true : false;
		isWheel5Opened = PlayerPrefs.GetInt("isWheel5Opened") == 1 ? true : false;
		pickedFrontHeadlampsColor = PlayerPrefs.GetInt("pickedFrontHeadlampsColor");
		
		isTimeRacingMission2Opened = PlayerPrefs.GetInt("isTimeRacingMission2Opened") == 1 ? true : false;
		isTimeRacingMission3Opened = PlayerPrefs.GetInt("isTimeRacingMission3Opened") == 1 ? true : false;
		isTimeRacingMission4Opened = PlayerPrefs.GetInt("isTimeRacingMission4Opened") == 1 ? true : false;
		isTimeRacingMission5Opened = PlayerPrefs.GetInt("isTimeRacingMission5Opened") == 1 ? true : false;
		
		isRadarRacingMission2Opened = PlayerPrefs.GetInt("isRadarRacingMission2Opened") == 1 ? true : false;
		isRadarRacingMission3Opened = PlayerPrefs.GetInt("isRadarRacingMission3Opened") == 1 ? true : false;
		isRadarRacingMission4Opened = PlayerPrefs.GetInt("isRadarRacingMission4Opened") == 1 ? true : false;
		isRadarRacingMission5Opened = PlayerPrefs.GetInt("isRadarRacingMission5Opened") == 1 ? true : false;
		
		isTrialRacingMission2Opened = PlayerPrefs.GetInt("isTrialRacingMission2Opened") == 1 ? true : false;
		isTrialRacingMission3Opened = PlayerPrefs.GetInt("isTrialRacingMission3Opened") == 1 ? true : false;
		isTrialRacingMission4Opened = PlayerPrefs.GetInt("isTrialRacingMission4Opened") == 1 ? true : false;
		isTrialRacingMission5Opened = PlayerPrefs.GetInt("isTrialRacingMission5Opened") == 1 ? true : false;
		
		// Both free-ride flags use the same exact-1 rule as the other unlocks.
		isFreeRidePromzonaMissionOpened = PlayerPrefs.GetInt("isFreeRidePromzonaMissionOpened") == 1 ? true : false;
		isFreeRideMissionOpened = PlayerPrefs.GetInt("isFreeRideMissionOpened") == 1 ? true : false;

		// The ad flag may have been set by cash, by store purchase or for free; all three write
		// the same key.
		noAds = PlayerPrefs.GetInt("noAds") == 1 ? true : false;
	}
	
	/// <summary>
	/// Adds a fixed 150 and saves at once. There is no analytics call and no limit on how often it
	/// runs.
	/// </summary>
	public void RewardPlayerWithUnskippableAd()
	{
		playerCash += 150;
		PlayerPrefs.SetInt("playerCash", playerCash);
		PlayerPrefs.Save();
	}
	
	///////////////////////////////////////
	///////////// 1. Игровая валюта ///////
	///////////////////////////////////////
	public int GetPlayerCash()
	{
		// Returns the in-memory balance without touching PlayerPrefs.
		return playerCash;
	}
	
	///////////////////////////////////////
	///////////// 2. Цвет стекол //////////
	///////////////////////////////////////
	public bool GetIsGlassColorOpened(int colorIndex)
	{
		// Maps 0 to white, then 1–8 in the shared colour order. Any other index returns false.
		switch(colorIndex)
		{
		case 0: 
			return isGlassWhiteColorOpened;
		case 1:
			return isGlassBlackColorOpened;
		case 2: 
			return isGlassPinkColorOpened;
		case 3: 
			return isGlassBlueColorOpened;
		case 4: 
			return isGlassGreenColorOpened;
		case 5: 
			return isGlassRedColorOpened;
		case 6: 
			return isGlassDarkBlueColorOpened;
		case 7: 
			return isGlassYellowColorOpened;
		case 8: 
			return isGlassOrangeColorOpened;
		}
		return false;
	}
	
	public bool BuyGlassColor(int colorIndex)
	{
		// All three conditions must hold; otherwise nothing changes and nothing is written.
		// Example: with 500 cash, buying colour 3 leaves 200, opens blue, selects 3 and saves.
		if(playerCash >= GLASS_COLOR_PRICE && colorIndex >= 1 && colorIndex <= 8)
		{
			playerCash -= GLASS_COLOR_PRICE;
			// The balance key is set before the flag key, but both reach disk only at the single
			// Save below, so they are flushed together.
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(colorIndex)
			{
			case 1:
				isGlassBlackColorOpened = true;
				PlayerPrefs.SetInt("isGlassBlackColorOpened", 1);
				break;
			case 2:
				isGlassPinkColorOpened = true;
				PlayerPrefs.SetInt("isGlassPinkColorOpened", 1);
				break;
			case 3:
				isGlassBlueColorOpened = true;
				PlayerPrefs.SetInt("isGlassBlueColorOpened", 1);
				break;
			case 4:
				isGlassGreenColorOpened = true;
				PlayerPrefs.SetInt("isGlassGreenColorOpened", 1);
				break;
			case 5:
				isGlassRedColorOpened = true;
				PlayerPrefs.SetInt("isGlassRedColorOpened", 1);
				break;
			case 6:
				isGlassDarkBlueColorOpened = true;
				PlayerPrefs.SetInt("isGlassDarkBlueColorOpened", 1);
				break;
			case 7:
				isGlassYellowColorOpened = true;
				PlayerPrefs.SetInt("isGlassYellowColorOpened", 1);
				break;
			case 8:
				isGlassOrangeColorOpened = true;
				PlayerPrefs.SetInt("isGlassOrangeColorOpened", 1);
				break;
			}
			
			// A purchase also selects the bought colour, so no separate pick call is needed
			// afterwards.
			pickedGlassColor = colorIndex;
			PlayerPrefs.SetInt("pickedGlassColor", pickedGlassColor);
			PlayerPrefs.Save();
			
			// The purchase is already saved before this analytics call runs.
			AnalyticsDirector.Instance.BuyGlassColor(colorIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the index as given, without checking the opened flags or the 0–8 range. Only the
	/// field and its key change.
	/// </summary>
	public void PickGlassColor(int colorIndex)
	{
		pickedGlassColor = colorIndex;
		PlayerPrefs.SetInt("pickedGlassColor", pickedGlassColor);
		PlayerPrefs.Save();
	}
	
	public int GetPickedGlassColor()
	{
		return pickedGlassColor;
	}
	
	///////////////////////////////////////
	///////////// 3. Цвет дисков //////////
	///////////////////////////////////////
	public bool GetIsWheelsColorOpened(int colorIndex)
	{
		// Same 0–8 mapping as the glass lookup, applied to the rim colour flags. Out-of-range
		// indices return false.
		switch(colorIndex)
		{
		case 0:
			return isWheelsWhiteColorOpened;
		case 1:
			return isWheelsBlackColorOpened;
		case 2:
			return isWheelsPinkColorOpened;
		case 3:
			return isWheelsBlueColorOpened;
		case 4:
			return isWheelsGreenColorOpened;
		case 5:
			return isWheelsRedColorOpened;
		case 6:
			return isWheelsDarkBlueColorOpened;
		case 7:
			return isWheelsYellowColorOpened;
		case 8:
			return isWheelsOrangeColorOpened;
		}
		return false;
	}
	
	public bool BuyWheelsColor(int colorIndex)
	{
		// Charges 450 per colour. Example: with 1000 cash, colour 8 leaves 550, and orange is
		// opened and selected.
		if(playerCash >= WHEELS_COLOR_PRICE && colorIndex >= 1 && colorIndex <= 8)
		{
			playerCash -= WHEELS_COLOR_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(colorIndex)
			{
			case 1:
				isWheelsBlackColorOpened = true;
				PlayerPrefs.SetInt("isWheelsBlackColorOpened", 1);
				break;
			case 2:
				isWheelsPinkColorOpened = true;
				PlayerPrefs.SetInt("isWheelsPinkColorOpened", 1);
				break;
			case 3:
				isWheelsBlueColorOpened = true;
				PlayerPrefs.SetInt("isWheelsBlueColorOpened", 1);
				break;
			case 4:
				isWheelsGreenColorOpened = true;
				PlayerPrefs.SetInt("isWheelsGreenColorOpened", 1);
				break;
			case 5:
				isWheelsRedColorOpened = true;
				PlayerPrefs.SetInt("isWheelsRedColorOpened", 1);
				break;
			case 6:
				isWheelsDarkBlueColorOpened = true;
				PlayerPrefs.SetInt("isWheelsDarkBlueColorOpened", 1);
				break;
			case 7:
				isWheelsYellowColorOpened = true;
				PlayerPrefs.SetInt("isWheelsYellowColorOpened", 1);
				break;
			case 8:
				isWheelsOrangeColorOpened = true;
				PlayerPrefs.SetInt("isWheelsOrangeColorOpened", 1);
				break;
			}
			
			// The bought rim colour becomes the current pick and is saved with the balance and
			// flag.
			pickedWheelsColor = colorIndex;
			PlayerPrefs.SetInt("pickedWheelsColor", pickedWheelsColor);
			PlayerPrefs.Save();
			
			// Reported under the BuyWheelColor name.
			AnalyticsDirector.Instance.BuyWheelColor(colorIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Sets the rim pick without checking whether that colour is opened.
	/// </summary>
	public void PickWheelsColor(int colorIndex)
	{
		pickedWheelsColor = colorIndex;
		PlayerPrefs.SetInt("pickedWheelsColor", pickedWheelsColor);
		PlayerPrefs.Save();
	}
	
	public int GetPickedWheelsColor()
	{
		return pickedWheelsColor;
	}
	///////////////////////////////////////
	///////////// 4. Цвет кузова //////////
	///////////////////////////////////////
	public bool GetIsBodyColorOpened(int colorIndex)
	{
		// Body colour lookup with the shared mapping. White at 0 is always open.
		switch(colorIndex)
		{
		case 0:
			return isBodyWhiteColorOpened;
		case 1:
			return isBodyBlackColorOpened;
		case 2:
			return isBodyPinkColorOpened;
		case 3:
			return isBodyBlueColorOpened;
		case 4:
			return isBodyGreenColorOpened;
		case 5:
			return isBodyRedColorOpened;
		case 6:
			return isBodyDarkBlueColorOpened;
		case 7:
			return isBodyYellowColorOpened;
		case 8:
			return isBodyOrangeColorOpened;
		}
		return false;
	}
	
	public bool BuyBodyColor(int colorIndex)
	{
		// At 1200 the body colour is the costliest colour. With exactly 1200 cash the >= test
		// passes and the balance drops to 0.
		if(playerCash >= BODY_COLOR_PRICE && colorIndex >= 1 && colorIndex <= 8)
		{
			playerCash -= BODY_COLOR_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(colorIndex)
			{
			case 1:
				isBodyBlackColorOpened = true;
				PlayerPrefs.SetInt("isBodyBlackColorOpened", 1);
				break;
			case 2:
				isBodyPinkColorOpened = true;
				PlayerPrefs.SetInt("isBodyPinkColorOpened", 1);
				break;
			case 3:
				isBodyBlueColorOpened = true;
				PlayerPrefs.SetInt("isBodyBlueColorOpened", 1);
				break;
			case 4:
				isBodyGreenColorOpened = true;
				PlayerPrefs.SetInt("isBodyGreenColorOpened", 1);
				break;
			case 5:
				isBodyRedColorOpened = true;
				PlayerPrefs.SetInt("isBodyRedColorOpened", 1);
				break;
			case 6:
				isBodyDarkBlueColorOpened = true;
				PlayerPrefs.SetInt("isBodyDarkBlueColorOpened", 1);
				break;
			case 7:
				isBodyYellowColorOpened = true;
				PlayerPrefs.SetInt("isBodyYellowColorOpened", 1);
				break;
			case 8:
				isBodyOrangeColorOpened = true;
				PlayerPrefs.SetInt("isBodyOrangeColorOpened", 1);
				break;
			}
			
			// The bought body colour becomes the pick in the same save.
			pickedBodyColor = colorIndex;
			PlayerPrefs.SetInt("pickedBodyColor", pickedBodyColor);
			PlayerPrefs.Save();
			
			AnalyticsDirector.Instance.BuyBodyColor(colorIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the index as given, without checking the opened flags.
	/// </summary>
	public void PickBodyColor(int colorIndex)
	{
		pickedBodyColor = colorIndex;
		PlayerPrefs.SetInt("pickedBodyColor", pickedBodyColor);
		PlayerPrefs.Save();
	}
	
	public int GetPickedBodyColor()
	{
		return pickedBodyColor;
	}
	///////////////////////////////////////
	///////////// 5. Цвет фонарей//////////
	///////////////////////////////////////
	public bool GetIsBackHeadlampsColorOpened(int colorIndex)
	{
		// Rear lamp colour lookup with the shared mapping.
		switch(colorIndex)
		{
		case 0:
			return isBackHeadlampsWhiteColorOpened;
		case 1:
			return isBackHeadlampsBlackColorOpened;
		case 2:
			return isBackHeadlampsPinkColorOpened;
		case 3:
			return isBackHeadlampsBlueColorOpened;
		case 4:
			return isBackHeadlampsGreenColorOpened;
		case 5:
			return isBackHeadlampsRedColorOpened;
		case 6:
			return isBackHeadlampsDarkBlueColorOpened;
		case 7:
			return isBackHeadlampsYellowColorOpened;
		case 8:
			return isBackHeadlampsOrangeColorOpened;
		}
		return false;
	}
	
	public bool BuyBackHeadlampsColor(int colorIndex)
	{
		// Charges 250 per rear lamp colour, the cheapest colour price. Index 0 is excluded because
		// white starts open.
		if(playerCash >= BACK_HEADLAMPS_COLOR_PRICE && colorIndex >= 1 && colorIndex <= 8)
		{
			playerCash -= BACK_HEADLAMPS_COLOR_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(colorIndex)
			{
			case 1:
				isBackHeadlampsBlackColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsBlackColorOpened", 1);
				break;
			case 2:
				isBackHeadlampsPinkColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsPinkColorOpened", 1);
				break;
			case 3:
				isBackHeadlampsBlueColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsBlueColorOpened", 1);
				break;
			case 4:
				isBackHeadlampsGreenColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsGreenColorOpened", 1);
				break;
			case 5:
				isBackHeadlampsRedColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsRedColorOpened", 1);
				break;
			case 6:
				isBackHeadlampsDarkBlueColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsDarkBlueColorOpened", 1);
				break;
			case 7:
				isBackHeadlampsYellowColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsYellowColorOpened", 1);
				break;
			case 8:
				isBackHeadlampsOrangeColorOpened = true;
				PlayerPrefs.SetInt("isBackHeadlampsOrangeColorOpened", 1);
				break;
			}
			
			pickedBackHeadlampsColor = colorIndex;
			PlayerPrefs.SetInt("pickedBackHeadlampsColor", pickedBackHeadlampsColor);
			PlayerPrefs.Save();
			
			// Reported to analytics under the rear-lights name.
			AnalyticsDirector.Instance.BuyRearLightsColor(colorIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the rear lamp pick as given, without checking opened flags.
	/// </summary>
	public void PickBackHeadlampsColor(int colorIndex)
	{
		pickedBackHeadlampsColor = colorIndex;
		PlayerPrefs.SetInt("pickedBackHeadlampsColor", pickedBackHeadlampsColor);
		PlayerPrefs.Save();
	}
	
	public int GetPickedBackHeadlampsColor()
	{
		return pickedBackHeadlampsColor;
	}
	///////////////////////////////////////
	///////////// 6. Цвет фар !!!!/////////
	///////////////////////////////////////
	///////////////////////////////////////
	public bool GetIsFrontHeadlampsColorOpened(int colorIndex)
	{
		// Front lamp colour lookup with the shared mapping.
		switch(colorIndex)
		{
		case 0:
			return isFrontHeadlampsWhiteColorOpened;
		case 1:
			return isFrontHeadlampsBlackColorOpened;
		case 2:
			return isFrontHeadlampsPinkColorOpened;
		case 3:
			return isFrontHeadlampsBlueColorOpened;
		case 4:
			return isFrontHeadlampsGreenColorOpened;
		case 5:
			return isFrontHeadlampsRedColorOpened;
		case 6:
			return isFrontHeadlampsDarkBlueColorOpened;
		case 7:
			return isFrontHeadlampsYellowColorOpened;
		case 8:
			return isFrontHeadlampsOrangeColorOpened;
		}
		return false;
	}
	
	public bool BuyFrontHeadlampsColor(int colorIndex)
	{
		// Charges 300 per colour, the same price as glass. Example: with 320 cash, one purchase
		// leaves 20, and a second purchase fails with nothing written.
		if(playerCash >= FRONT_HEADLAMPS_COLOR_PRICE && colorIndex >= 1 && colorIndex <= 8)
		{
			playerCash -= FRONT_HEADLAMPS_COLOR_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(colorIndex)
			{
			case 1:
				isFrontHeadlampsBlackColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsBlackColorOpened", 1);
				break;
			case 2:
				isFrontHeadlampsPinkColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsPinkColorOpened", 1);
				break;
			case 3:
				isFrontHeadlampsBlueColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsBlueColorOpened", 1);
				break;
			case 4:
				isFrontHeadlampsGreenColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsGreenColorOpened", 1);
				break;
			case 5:
				isFrontHeadlampsRedColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsRedColorOpened", 1);
				break;
			case 6:
				isFrontHeadlampsDarkBlueColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsDarkBlueColorOpened", 1);
				break;
			case 7:
				isFrontHeadlampsYellowColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsYellowColorOpened", 1);
				break;
			case 8:
				isFrontHeadlampsOrangeColorOpened = true;
				PlayerPrefs.SetInt("isFrontHeadlampsOrangeColorOpened", 1);
				break;
			}
			
			// The front lamp purchase also selects the new colour.
			pickedFrontHeadlampsColor = colorIndex;
			PlayerPrefs.SetInt("pickedFrontHeadlampsColor", pickedFrontHeadlampsColor);
			PlayerPrefs.Save();
			
			// Reported under the front-lights name.
			AnalyticsDirector.Instance.BuyFrontLightsColor(colorIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the front lamp pick without range or opened checks.
	/// </summary>
	public void PickFrontHeadlampsColor(int colorIndex)
	{
		pickedFrontHeadlampsColor = colorIndex;
		PlayerPrefs.SetInt("pickedFrontHeadlampsColor", pickedFrontHeadlampsColor);
		PlayerPrefs.Save();
	}
	
	public int GetPickedFrontHeadlampsColor()
	{
		return pickedFrontHeadlampsColor;
	}
	///////////////////////////////////////
	///////////// 7. Front Damp    ////////
	///////////////////////////////////////
	public bool GetIsFrontDampOpened(int dampIndex)
	{
		// Maps 0 to the 100 field, 1 to 75, 2 to 50, 3 to 25 and 4 to 0. Any other index returns
		// false.
		switch(dampIndex)
		{
		case 0:
			return is100FrontDampOpened;
		case 1:
			return is75FrontDampOpened;
		case 2:
			return is50FrontDampOpened;
		case 3:
			return is25FrontDampOpened;
		case 4:
			return is0FrontDampOpened;
		}
		return false;
	}
	
	public bool BuyFrontDamp(int dampIndex)
	{
		// Index 0 cannot be bought because that damper starts open. Each of indices 1–4 costs
		// 1800, so buying all four costs 7200.
		if(playerCash >= FRONT_DAMP_PRICE && dampIndex >= 1 && dampIndex <= 4)
		{
			playerCash -= FRONT_DAMP_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(dampIndex)
			{
			case 1:
				is75FrontDampOpened = true;
				PlayerPrefs.SetInt("is75FrontDampOpened", 1);
				break;
			case 2:
				is50FrontDampOpened = true;
				PlayerPrefs.SetInt("is50FrontDampOpened", 1);
				break;
			case 3:
				is25FrontDampOpened = true;
				PlayerPrefs.SetInt("is25FrontDampOpened", 1);
				break;
			case 4:
				is0FrontDampOpened = true;
				PlayerPrefs.SetInt("is0FrontDampOpened", 1);
				break;
			}
			
			// The bought damper becomes the current front pick.
			pickedFrontDamp = dampIndex;
			PlayerPrefs.SetInt("pickedFrontDamp", pickedFrontDamp);
			PlayerPrefs.Save();
			
			AnalyticsDirector.Instance.BuyFrontDamp(dampIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the front damper pick as given, without checking that it is opened.
	/// </summary>
	public void PickFrontDamp(int dampIndex)
	{
		pickedFrontDamp = dampIndex;
		PlayerPrefs.SetInt("pickedFrontDamp", pickedFrontDamp);
		PlayerPrefs.Save();
	}
	
	public int GetPickedFrontDamp()
	{
		return pickedFrontDamp;
	}
	///////////////////////////////////////
	/////////// 8. Back Damp    ///////////
	///////////////////////////////////////
	public bool GetIsBackDampOpened(int dampIndex)
	{
		// Rear damper lookup with the same 0–4 mapping as the front.
		switch(dampIndex)
		{
		case 0:
			return is100BackDampOpened;
		case 1:
			return is75BackDampOpened;
		case 2:
			return is50BackDampOpened;
		case 3:
			return is25BackDampOpened;
		case 4:
			return is0BackDampOpened;
		}
		return false;
	}
	
	public bool BuyBackDamp(int dampIndex)
	{
		// Charges 1800 for each rear index 1–4, priced separately from the front dampers.
		if(playerCash >= BACK_DAMP_PRICE && dampIndex >= 1 && dampIndex <= 4)
		{
			playerCash -= BACK_DAMP_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(dampIndex)
			{
			case 1:
				is75BackDampOpened = true;
				PlayerPrefs.SetInt("is75BackDampOpened", 1);
				break;
			case 2:
				is50BackDampOpened = true;
				PlayerPrefs.SetInt("is50BackDampOpened", 1);
				break;
			case 3:
				is25BackDampOpened = true;
				PlayerPrefs.SetInt("is25BackDampOpened", 1);
				break;
			case 4:
				is0BackDampOpened = true;
				PlayerPrefs.SetInt("is0BackDampOpened", 1);
				break;
			}
			
			pickedBackDamp = dampIndex;
			PlayerPrefs.SetInt("pickedBackDamp", pickedBackDamp);
			PlayerPrefs.Save();
			
			// Reported as the rear damper purchase.
			AnalyticsDirector.Instance.BuyRearDamp(dampIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the rear damper pick as given, without checking that it is opened.
	/// </summary>
	public void PickBackDamp(int dampIndex)
	{
		pickedBackDamp = dampIndex;
		PlayerPrefs.SetInt("pickedBackDamp", pickedBackDamp);
		PlayerPrefs.Save();
	}
	
	public int GetPickedBackDamp()
	{
		return pickedBackDamp;
	}
	///////////////////////////////////////
	/////////// 9. Колёса !!!!!  //////////
	///////////////////////////////////////
	///////////////////////////////////////
	public bool GetIsWheelsOpened(int wheelsIndex)
	{
		// Index 0 reads isWheel1Opened, and each higher index reads the field numbered one above
		// it. Out-of-range indices return false.
		switch(wheelsIndex)
		{
		case 0:
			return isWheel1Opened;
		case 1:
			return isWheel2Opened;
		case 2:
			return isWheel3Opened;
		case 3:
			return isWheel4Opened;
		case 4:
			return isWheel5Opened;
		}
		return false;
	}
	
	public bool BuyWheels(int wheelsIndex)
	{
		// Charges 1500 per model. Example: index 2 with 2000 cash leaves 500, sets isWheel3Opened
		// and selects index 2.
		if(playerCash >= WHEEL_PRICE && wheelsIndex >= 1 && wheelsIndex <= 4)
		{
			playerCash -= WHEEL_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			
			switch(wheelsIndex)
			{
			case 1:
				isWheel2Opened = true;
				PlayerPrefs.SetInt("isWheel2Opened", 1);
				break;
			case 2:
				isWheel3Opened = true;
				PlayerPrefs.SetInt("isWheel3Opened", 1);
				break;
			case 3:
				isWheel4Opened = true;
				PlayerPrefs.SetInt("isWheel4Opened", 1);
				break;
			case 4:
				isWheel5Opened = true;
				PlayerPrefs.SetInt("isWheel5Opened", 1);
				break;
			}
			
			// The bought model becomes the current wheel pick.
			pickedWheel = wheelsIndex;
			PlayerPrefs.SetInt("pickedWheel", pickedWheel);
			PlayerPrefs.Save();
			
			AnalyticsDirector.Instance.BuyWheel(wheelsIndex);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Stores the wheel model pick as given, without checking that it is opened.
	/// </summary>
	public void PickWheels(int wheelsIndex)
	{
		pickedWheel = wheelsIndex;
		PlayerPrefs.SetInt("pickedWheel", pickedWheel);
		PlayerPrefs.Save();
	}
	
	public int GetPickedWheels()
	{
		return pickedWheel;
	}
	///////////////////////////////////////
	///////  10. Апгрейды для машин  /////
	///////////////////////////////////////
	///////////////////////////////////////
	public int GetCarSpeed(int carIndex)
	{
		// Only car index 0 is known. Every other index returns 0, which is never a stored Priora
		// value because the load reseeds zeros to 10.
		switch(carIndex)
		{
		case 0:
			return prioraSpeed;
		}
		return 0;
	}
	
	public int GetCarAccel(int carIndex)
	{
		// Same single-car lookup for acceleration.
		switch(carIndex)
		{
		case 0:
			return prioraAccel;
		}
		return 0;
	}
	
	public int GetCarBreak(int carIndex)
	{
		// Same lookup for the brake stat.
		switch(carIndex)
		{
		case 0:
			return prioraBreak;
		}
		return 0;
	}
	
	public int GetCarTraction(int carIndex)
	{
		// Same lookup for traction.
		switch(carIndex)
		{
		case 0:
			return prioraTraction;
		}
		return 0;
	}
	///////////////////////////////////////
	public int GetCarUpgradeSpeedCurrentPrice(int carIndex)
	{
		// The price depends on the current level. At 30 the next step costs PRIORA_UPGRADE_PRICE_3
		// = 800. At 100, at any level that is not one of 10, 20 … 90, or for any car other than 0,
		// no case matches and 0 is returned.
		switch(carIndex)
		{
		case 0:
			switch(prioraSpeed)
			{
			case 10:
				return PRIORA_UPGRADE_PRICE_1;
			case 20:
				return PRIORA_UPGRADE_PRICE_2;
			case 30:
				return PRIORA_UPGRADE_PRICE_3;
			case 40:
				return PRIORA_UPGRADE_PRICE_4;
			case 50:
				return PRIORA_UPGRADE_PRICE_5;
			case 60:
				return PRIORA_UPGRADE_PRICE_6;
			case 70:
				return PRIORA_UPGRADE_PRICE_7;
			case 80:
				return PRIORA_UPGRADE_PRICE_8;
			case 90:
				return PRIORA_UPGRADE_PRICE_9;
			}
			// Reached when the inner switch matched no level; control falls out to return 0.
			break;
		}
		return 0;
	}
	
	public int GetCarUpgradeAccelCurrentPrice(int carIndex)
	{
		switch(carIndex)
		{
		case 0:
			// Same level-to-price table as speed, read from the acceleration stat.
			switch(prioraAccel)
			{
			case 10:
				return PRIORA_UPGRADE_PRICE_1;
			case 20:
				return PRIORA_UPGRADE_PRICE_2;
			case 30:
				return PRIORA_UPGRADE_PRICE_3;
			case 40:
				return PRIORA_UPGRADE_PRICE_4;
			case 50:
				return PRIORA_UPGRADE_PRICE_5;
			case 60:
				return PRIORA_UPGRADE_PRICE_6;
			case 70:
				return PRIORA_UPGRADE_PRICE_7;
			case 80:
				return PRIORA_UPGRADE_PRICE_8;
			case 90:
				return PRIORA_UPGRADE_PRICE_9;
			}
			break;
		}
		return 0;
	}
	
	public int GetCarUpgradeBreakCurrentPrice(int carIndex)
	{
		switch(carIndex)
		{
		case 0:
			// Same table, read from the brake stat.
			switch(prioraBreak)
			{
			case 10:
				return PRIORA_UPGRADE_PRICE_1;
			case 20:
				return PRIORA_UPGRADE_PRICE_2;
			case 30:
				return PRIORA_UPGRADE_PRICE_3;
			case 40:
				return PRIORA_UPGRADE_PRICE_4;
			case 50:
				return PRIORA_UPGRADE_PRICE_5;
			case 60:
				return PRIORA_UPGRADE_PRICE_6;
			case 70:
				return PRIORA_UPGRADE_PRICE_7;
			case 80:
				return PRIORA_UPGRADE_PRICE_8;
			case 90:
				return PRIORA_UPGRADE_PRICE_9;
			}
			break;
		}
		return 0;
	}
	
	public int GetCarUpgradeTractionCurrentPrice(int carIndex)
	{
		switch(carIndex)
		{
		case 0:
			// Same table, read from the traction stat.
			switch(prioraTraction)
			{
			case 10:
				return PRIORA_UPGRADE_PRICE_1;
			case 20:
				return PRIORA_UPGRADE_PRICE_2;
			case 30:
				return PRIORA_UPGRADE_PRICE_3;
			case 40:
				return PRIORA_UPGRADE_PRICE_4;
			case 50:
				return PRIORA_UPGRADE_PRICE_5;
			case 60:
				return PRIORA_UPGRADE_PRICE_6;
			case 70:
				return PRIORA_UPGRADE_PRICE_7;
			case 80:
				return PRIORA_UPGRADE_PRICE_8;
			case 90:
				return PRIORA_UPGRADE_PRICE_9;
			}
			break;
		}
		return 0;
	}
	///////////////////////////////////////
	public bool BuyCarSpeedUpgrade(int carIndex)
	{
		// Each level case repeats the same steps with its own price: check cash, subtract it,
		// write the balance, add 10 to the stat, write the stat, save. Example: speed 40 with 2000
		// cash pays 1600, leaving 400, and speed becomes 50. At speed 100 no case matches, so
		// false is returned and nothing changes. Upgrades make no analytics call.
		switch(carIndex)
		{
		case 0:
			switch(prioraSpeed)
			{
			case 10:
				if(playerCash >= PRIORA_UPGRADE_PRICE_1)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_1;
					PlayerPrefs.SetInt("playerCash", playerCash);
					// The +10 moves the stat onto the next case, so each call advances at most one
					// level, and repeated calls climb the ladder in order.
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				// Too little cash: break leaves the inner switch and the method returns false with
				// nothing written.
				break;
			case 20:
				if(playerCash >= PRIORA_UPGRADE_PRICE_2)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_2;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 30:
				if(playerCash >= PRIORA_UPGRADE_PRICE_3)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_3;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 40:
				if(playerCash >= PRIORA_UPGRADE_PRICE_4)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_4;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 50:
				if(playerCash >= PRIORA_UPGRADE_PRICE_5)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_5;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 60:
				if(playerCash >= PRIORA_UPGRADE_PRICE_6)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_6;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 70:
				if(playerCash >= PRIORA_UPGRADE_PRICE_7)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_7;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 80:
				if(playerCash >= PRIORA_UPGRADE_PRICE_8)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_8;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 90:
				if(playerCash >= PRIORA_UPGRADE_PRICE_9)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_9;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraSpeed += 10;
					PlayerPrefs.SetInt("prioraSpeed", prioraSpeed);
					PlayerPrefs.Save();
					return true;
				}
				break;
			}
			// Leaves the car switch after a level case found too little cash or no level matched.
			break;
		}
		return false;
	}
	
	/// <summary>
	/// Acceleration upgrade, with the same nine-step table and the same per-call single-level rule
	/// as the speed upgrade.
	/// </summary>
	public bool BuyCarAccelUpgrade(int carIndex)
	{
		switch(carIndex)
		{
		case 0:
			switch(prioraAccel)
			{
			case 10:
				if(playerCash >= PRIORA_UPGRADE_PRICE_1)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_1;
					PlayerPrefs.SetInt("playerCash", playerCash);
					// Advances acceleration by one level. The new value is written under its own
					// key before the shared Save.
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 20:
				if(playerCash >= PRIORA_UPGRADE_PRICE_2)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_2;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 30:
				if(playerCash >= PRIORA_UPGRADE_PRICE_3)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_3;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 40:
				if(playerCash >= PRIORA_UPGRADE_PRICE_4)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_4;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 50:
				if(playerCash >= PRIORA_UPGRADE_PRICE_5)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_5;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 60:
				if(playerCash >= PRIORA_UPGRADE_PRICE_6)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_6;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 70:
				if(playerCash >= PRIORA_UPGRADE_PRICE_7)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_7;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 80:
				if(playerCash >= PRIORA_UPGRADE_PRICE_8)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_8;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 90:
				if(playerCash >= PRIORA_UPGRADE_PRICE_9)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_9;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraAccel += 10;
					PlayerPrefs.SetInt("prioraAccel", prioraAccel);
					PlayerPrefs.Save();
					return true;
				}
				break;
			}
			break;
		}
		return false;
	}
	
	/// <summary>
	/// Brake upgrade, following the same pattern and price table, stored under the prioraBreak key.
	/// </summary>
	public bool BuyCarBreakUpgrade(int carIndex)
	{
		switch(carIndex)
		{
		case 0:
			switch(prioraBreak)
			{
			case 10:
				if(playerCash >= PRIORA_UPGRADE_PRICE_1)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_1;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 20:
				if(playerCash >= PRIORA_UPGRADE_PRICE_2)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_2;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 30:
				if(playerCash >= PRIORA_UPGRADE_PRICE_3)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_3;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 40:
				if(playerCash >= PRIORA_UPGRADE_PRICE_4)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_4;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 50:
				if(playerCash >= PRIORA_UPGRADE_PRICE_5)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_5;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 60:
				if(playerCash >= PRIORA_UPGRADE_PRICE_6)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_6;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 70:
				if(playerCash >= PRIORA_UPGRADE_PRICE_7)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_7;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 80:
				if(playerCash >= PRIORA_UPGRADE_PRICE_8)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_8;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 90:
				if(playerCash >= PRIORA_UPGRADE_PRICE_9)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_9;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraBreak += 10;
					PlayerPrefs.SetInt("prioraBreak", prioraBreak);
					PlayerPrefs.Save();
					return true;
				}
				break;
			}
			break;
		}
		return false;
	}
	
	/// <summary>
	/// Traction upgrade, following the same pattern. Example: traction 90 with 12000 cash pays the
	/// full 12000, leaving 0, and traction reaches 100, the top.
	/// </summary>
	public bool BuyCarTractionUpgrade(int carIndex)
	{
		switch(carIndex)
		{
		case 0:
			switch(prioraTraction)
			{
			case 10:
				if(playerCash >= PRIORA_UPGRADE_PRICE_1)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_1;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 20:
				if(playerCash >= PRIORA_UPGRADE_PRICE_2)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_2;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 30:
				if(playerCash >= PRIORA_UPGRADE_PRICE_3)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_3;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 40:
				if(playerCash >= PRIORA_UPGRADE_PRICE_4)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_4;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 50:
				if(playerCash >= PRIORA_UPGRADE_PRICE_5)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_5;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 60:
				if(playerCash >= PRIORA_UPGRADE_PRICE_6)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_6;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 70:
				if(playerCash >= PRIORA_UPGRADE_PRICE_7)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_7;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 80:
				if(playerCash >= PRIORA_UPGRADE_PRICE_8)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_8;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			case 90:
				if(playerCash >= PRIORA_UPGRADE_PRICE_9)
				{
					playerCash -= PRIORA_UPGRADE_PRICE_9;
					PlayerPrefs.SetInt("playerCash", playerCash);
					prioraTraction += 10;
					PlayerPrefs.SetInt("prioraTraction", prioraTraction);
					PlayerPrefs.Save();
					return true;
				}
				break;
			}
			break;
		}
		return false;
	}
	///////////////////////////////////////
	////// 11. Миссии на время  ///////////
	///////////////////////////////////////
	///////////////////////////////////////
	public bool GetIsTimeRacingMissionOpened(int missionIndex)
	{
		// Index 0 reads the Mission1 flag, which starts true. Indices 1–4 read the bought flags,
		// and any other index returns false.
		switch(missionIndex)
		{
		case 0:
			return isTimeRacingMission1Opened;
		case 1:
			return isTimeRacingMission2Opened;
		case 2:
			return isTimeRacingMission3Opened;
		case 3:
			return isTimeRacingMission4Opened;
		case 4:
			return isTimeRacingMission5Opened;
		}
		return false;
	}
	
	public bool GetIsRadarRacingMissionOpened(int missionIndex)
	{
		// Same 0–4 mapping for the radar missions.
		switch(missionIndex)
		{
		case 0:
			return isRadarRacingMission1Opened;
		case 1:
			return isRadarRacingMission2Opened;
		case 2:
			return isRadarRacingMission3Opened;
		case 3:
			return isRadarRacingMission4Opened;
		case 4:
			return isRadarRacingMission5Opened;
		}
		return false;
	}
	
	public bool GetIsTrialRacingMissionOpened(int missionIndex)
	{
		// Same 0–4 mapping for the trial missions.
		switch(missionIndex)
		{
		case 0:
			return isTrialRacingMission1Opened;
		case 1:
			return isTrialRacingMission2Opened;
		case 2:
			return isTrialRacingMission3Opened;
		case 3:
			return isTrialRacingMission4Opened;
		case 4:
			return isTrialRacingMission5Opened;
		}
		return false;
	}
	
	/// <summary>
	/// Returns the flag set by OpenFreeRideMission or loaded from storage.
	/// </summary>
	public bool GetIsFreeRideMissionOpened()
	{
		return isFreeRideMissionOpened;
	}
	
	public int GetTimeRacingMissionOpenPrice(int missionIndex)
	{
		// Index 0 and out-of-range indices return 0; the first mission is open and has no price.
		switch(missionIndex)
		{
		case 1:
			return TIME_RACING_MISSION_2_OPEN_PRICE;
		case 2:
			return TIME_RACING_MISSION_3_OPEN_PRICE;
		case 3:
			return TIME_RACING_MISSION_4_OPEN_PRICE;
		case 4:
			return TIME_RACING_MISSION_5_OPEN_PRICE;
		}
		return 0;
	}
	
	public int GetRadarRacingMissionOpenPrice(int missionIndex)
	{
		// Radar price lookup, with the same index shift and zero default as the time missions.
		switch(missionIndex)
		{
		case 1:
			return RADAR_RACING_MISSION_2_OPEN_PRICE;
		case 2:
			return RADAR_RACING_MISSION_3_OPEN_PRICE;
		case 3:
			return RADAR_RACING_MISSION_4_OPEN_PRICE;
		case 4:
			return RADAR_RACING_MISSION_5_OPEN_PRICE;
		}
		return 0;
	}
	
	public int GetTrialRacingMissionOpenPrice(int missionIndex)
	{
		// Trial price lookup, with the same index shift and zero default.
		switch(missionIndex)
		{
		case 1:
			return TRIAL_RACING_MISSION_2_OPEN_PRICE;
		case 2:
			return TRIAL_RACING_MISSION_3_OPEN_PRICE;
		case 3:
			return TRIAL_RACING_MISSION_4_OPEN_PRICE;
		case 4:
			return TRIAL_RACING_MISSION_5_OPEN_PRICE;
		}
		return 0;
	}
	//////////////////////////////////////////
	public void RewardPlayerWithCash(int howManyCash)
	{
		// Adds the amount as given, with no range check, and saves at once. This is the general
		// path for cash rewards other than the fixed ad reward.
		playerCash += howManyCash;
		
		PlayerPrefs.SetInt("playerCash",playerCash);
		PlayerPrefs.Save();
	}
	//////////////////////////////////////////
	public bool BuyTimeRacingMission(int missionIndex)
	{
		// Each case checks cash against its own price, then writes the balance and the flag before
		// a single Save. Index 0 and unknown indices return false. No analytics call is made.
		// Example: index 2 with 3000 cash pays 2400, leaving 600, and sets
		// isTimeRacingMission3Opened.
		switch(missionIndex)
		{
		case 1:
			if(playerCash >= TIME_RACING_MISSION_2_OPEN_PRICE)
			{
				playerCash -= TIME_RACING_MISSION_2_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTimeRacingMission2Opened = true;
				PlayerPrefs.SetInt("isTimeRacingMission2Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			// Too little cash for this mission: falls out of the switch to return false.
			break;
		case 2:
			if(playerCash >= TIME_RACING_MISSION_3_OPEN_PRICE)
			{
				playerCash -= TIME_RACING_MISSION_3_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTimeRacingMission3Opened = true;
				PlayerPrefs.SetInt("isTimeRacingMission3Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 3:
			if(playerCash >= TIME_RACING_MISSION_4_OPEN_PRICE)
			{
				playerCash -= TIME_RACING_MISSION_4_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTimeRacingMission4Opened = true;
				PlayerPrefs.SetInt("isTimeRacingMission4Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 4:
			if(playerCash >= TIME_RACING_MISSION_5_OPEN_PRICE)
			{
				playerCash -= TIME_RACING_MISSION_5_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTimeRacingMission5Opened = true;
				PlayerPrefs.SetInt("isTimeRacingMission5Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		}
		return false;
	}
	
	public bool BuyRadarRacingMission(int missionIndex)
	{
		// Radar missions unlock the same way: index 1 pays 1000, and index 4 pays 10000 and sets
		// isRadarRacingMission5Opened.
		switch(missionIndex)
		{
		case 1:
			if(playerCash >= RADAR_RACING_MISSION_2_OPEN_PRICE)
			{
				playerCash -= RADAR_RACING_MISSION_2_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isRadarRacingMission2Opened = true;
				PlayerPrefs.SetInt("isRadarRacingMission2Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 2:
			if(playerCash >= RADAR_RACING_MISSION_3_OPEN_PRICE)
			{
				playerCash -= RADAR_RACING_MISSION_3_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isRadarRacingMission3Opened = true;
				PlayerPrefs.SetInt("isRadarRacingMission3Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 3:
			if(playerCash >= RADAR_RACING_MISSION_4_OPEN_PRICE)
			{
				playerCash -= RADAR_RACING_MISSION_4_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isRadarRacingMission4Opened = true;
				PlayerPrefs.SetInt("isRadarRacingMission4Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 4:
			if(playerCash >= RADAR_RACING_MISSION_5_OPEN_PRICE)
			{
				playerCash -= RADAR_RACING_MISSION_5_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isRadarRacingMission5Opened = true;
				PlayerPrefs.SetInt("isRadarRacingMission5Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		}
		return false;
	}
	
	public bool BuyTrialRacingMission(int missionIndex)
	{
		// Trial missions unlock with the same ladder and the same write-then-save order.
		switch(missionIndex)
		{
		case 1:
			if(playerCash >= TRIAL_RACING_MISSION_2_OPEN_PRICE)
			{
				playerCash -= TRIAL_RACING_MISSION_2_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTrialRacingMission2Opened = true;
				PlayerPrefs.SetInt("isTrialRacingMission2Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 2:
			if(playerCash >= TRIAL_RACING_MISSION_3_OPEN_PRICE)
			{
				playerCash -= TRIAL_RACING_MISSION_3_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTrialRacingMission3Opened = true;
				PlayerPrefs.SetInt("isTrialRacingMission3Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 3:
			if(playerCash >= TRIAL_RACING_MISSION_4_OPEN_PRICE)
			{
				playerCash -= TRIAL_RACING_MISSION_4_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTrialRacingMission4Opened = true;
				PlayerPrefs.SetInt("isTrialRacingMission4Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		case 4:
			if(playerCash >= TRIAL_RACING_MISSION_5_OPEN_PRICE)
			{
				playerCash -= TRIAL_RACING_MISSION_5_OPEN_PRICE;
				PlayerPrefs.SetInt("playerCash", playerCash);
				isTrialRacingMission5Opened = true;
				PlayerPrefs.SetInt("isTrialRacingMission5Opened", 1);
				PlayerPrefs.Save();
				return true;
			}
			break;
		}
		return false;
	}
	
	public void OpenFreeRideMission()
	{		
		// Opens free ride with no cash check or charge. Repeat calls just rewrite the same key.
		isFreeRideMissionOpened = true;
		PlayerPrefs.SetInt("isFreeRideMissionOpened", 1);
		PlayerPrefs.Save();
	}
	
	public bool GetIsFreeRidePromzonaMissionOpened()
	{
		// Returns the flag set by BuyFreeRidePromzonaMission or loaded from storage.
		return isFreeRidePromzonaMissionOpened;
	}
	
	public bool BuyFreeRidePromzonaMission()
	{		
		// Needs 5000 cash. On success the balance and the flag are written together before one
		// Save; on failure nothing changes. No analytics call is made.
		if(playerCash >= FREE_RIDE_PROMZONA_OPEN_PRICE)
		{
			playerCash -= FREE_RIDE_PROMZONA_OPEN_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			isFreeRidePromzonaMissionOpened = true;
			PlayerPrefs.SetInt("isFreeRidePromzonaMissionOpened", 1);
			PlayerPrefs.Save();
			
			return true;
		}
		return false;
	}
	///////////////////////////////////////
	//////////// 12. БЕЗ РЕКЛАМЫ  /////////
	///////////////////////////////////////
	public bool GetNoAds()
	{
		// True when ads have been removed by any of the three paths.
		return noAds;
	}
	
	public bool BuyNoAdsForCash()
	{		
		// Needs 980000 in-game cash. Example: with exactly 980000 the balance drops to 0 and noAds
		// becomes true.
		if(playerCash >= NO_ADS_PRICE)
		{
			playerCash -= NO_ADS_PRICE;
			PlayerPrefs.SetInt("playerCash", playerCash);
			noAds = true;
			PlayerPrefs.SetInt("noAds", 1);
			PlayerPrefs.Save();
			
			// Reported as removal for virtual cash, which keeps it apart from the real-money
			// report in RewardedForIAP.
			AnalyticsDirector.Instance.RemoveAdsForVirtualCash();
			return true;
		}
		return false;
	}
	
	public void RemoveAdsForRealMoney()
	{
		// Starts the store purchase through IAPDirector with product index 0. noAds is not changed
		// here; in this class it changes on the store route only in RewardedForIAP, which Awake
		// attaches to IAPDirector.Rewarded.
		IAPDirector.Instance.BuyConsumable(0);
	}
	
	public void RemoveAdsForFree()
	{		
		// Sets the ad flag and saves it with no charge and no analytics call.
		noAds = true;
		PlayerPrefs.SetInt("noAds", 1);
		PlayerPrefs.Save();
	}
	
	private void RewardedForIAP(int howMuchCash)
	{		
		// Handler for IAPDirector.Rewarded: turns ads off, saves the flag, then reports the
		// real-money removal.
		noAds = true;
		PlayerPrefs.SetInt("noAds", 1);
		PlayerPrefs.Save();
		
		AnalyticsDirector.Instance.RemoveAdsForRealCash();
	}
	//////////////////////////////////////////
	void Start()
	{
		// Keeps the object alive across scene loads so Instance stays valid. This runs in Start,
		// after Awake has already published the instance and loaded the data.
		DontDestroyOnLoad(this);
	}
	
	void Awake()
	{
		// In a loaded scene every Awake runs before any Start, so scripts that read Instance in
		// their own Start find it set and loaded.
		Instance = this;
		initPersistentData();
		
		// Each Awake adds one more subscription to this static event.
		IAPDirector.Rewarded += RewardedForIAP;
	}
}
