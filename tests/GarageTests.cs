/*
 * Checks the garage scene through Play's taps. It covers the first-run state, and buying colours,
 * suspension, rims, stat upgrades and missions with cash, where the prize box opens whenever cash
 * falls short. It also covers the seeded prize and video draws, the tutorial hint chain, and ad
 * removal for cash, through the declining store stub and through the approving one. The
 * constructor calls NewProfile before each test, and the first test shows what that profile holds.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Play;

public class GarageTests
{
    public GarageTests() => NewProfile();

    [Fact]
    public void OpeningTheGarageShowsTheFirstRunProfile()
    {
        Assert.Equal("200", Text("cashIndicatorText"));
        // Lock arrays are offset by one in every case here: colour 8 has bodyColorLocks[7], colour
        // 3 has [2], back suspension 4 has backDampLocks[3], rim 2 has wheelsLocks[1], and time
        // mission 2 has timeRacingMissionLocks[1].
        Assert.True(On("bodyColorLocks[7]") && On("trialRacingMissionLocks[0]") && On("freeRideMissionLock"));
        Assert.True(On("glassColorChecks[0]") && !On("glassColorChecks[1]"));
        // Bar width is twice the stat level throughout: 20 at the starting level 10, 40 after one
        // upgrade, and 200 at the top level of 100.
        Assert.Equal(20, Width("carStatSpeedIndicatorRect"));
        Assert.True(On("hintImage1") && !On("hintImage2") && !On("hintsContainer2"));
        Assert.True(On("Rim1") && !On("Rim2"));
        Assert.Contains("banner shown", LastOutput);
    }

    [Fact]
    public void ColourIsBoughtOnConfirmOrTheConfirmOpensThePrizeBox()
    {
        // Colour 3 costs 1200, more than the 200 cash, so confirming opens surprizeContainer and
        // charges nothing.
        Run("tap TapOnCarBodyColor 3");
        Assert.Equal("1200", Text("carStatsUpgradePriceText"));
        Run("tap TapOnConfirmCarStatsUpgrade");
        Assert.True(On("surprizeContainer"));
        Assert.Equal(200, Cash);

        // 200 + 5000 = 5200, less the 1200 price, leaves 4000.
        Run("tap RewardPlayerWithCash 5000", "tap TapOnCarBodyColor 3");
        Assert.Contains("BuyBodyColor color=3", Run("tap TapOnConfirmCarStatsUpgrade"));
        Assert.Equal(4000, Cash);
        Assert.False(On("bodyColorLocks[2]"));
        Assert.True(On("bodyColorChecks[3]") && !On("bodyColorChecks[0]"));
        Assert.Equal(new Color(0, 0, 1), Colour("BodyFront", "BodyMeshColor"));
        Assert.Equal(new Color(0, 0, 1), DontDestroySingleton.Instance.spawnCarColor);

        // Colour 0, white, is already owned: picking it needs no confirm, BodyBack shows it at
        // once, and cash stays 4000.
        Run("tap TapOnCarBodyColor 0");
        Assert.Equal(new Color(1, 1, 1), Colour("BodyBack", "BodyMeshColor"));
        Assert.Equal(4000, Cash);
    }

    [Fact]
    public void EachColouredPartTakesOnlyItsOwnColour()
    {
        // Each pick is confirmed before the next, and the three prices, 300, 250 and 300, take
        // 5200 down to 4350.
        Run("tap RewardPlayerWithCash 5000", "tap TapOnCarGlassColor 1", "tap TapOnConfirmCarStatsUpgrade",
            "tap TapOnCarBackHeadlampsColor 5", "tap TapOnConfirmCarStatsUpgrade",
            "tap TapOnCarFrontHeadlampsColor 7", "tap TapOnConfirmCarStatsUpgrade");
        // Glass 1 is black, back headlamps 5 red and front headlamps 7 yellow, while the body
        // stays white, so each material property changes alone.
        Assert.Equal(new Color(0, 0, 0), Colour("BodyFront", "GlassMeshColor"));
        Assert.Equal(new Color(1, 0, 0), Colour("BodyBack", "BackHeadlampsMeshColor"));
        Assert.Equal(new Color(1, 1, 0), Colour("BodyFront", "FrontHeadlampsMeshColor"));
        Assert.Equal(new Color(1, 1, 1), Colour("BodyFront", "BodyMeshColor"));
        Assert.Equal(5200 - 300 - 250 - 300, Cash);
    }

    [Fact]
    public void BoughtBackSuspensionLowersTheBackOfTheBody()
    {
        // Back suspension level 4 lowers BodyBack to y = -0.1 and leaves BodyFront at 0; with
        // front level 2 at -0.05 in the restart test, both fit 0.025 lower per level.
        Run("tap RewardPlayerWithCash 5000", "tap TapOnCarBackDamp 4", "tap TapOnConfirmCarStatsUpgrade");
        Assert.Equal(-0.1f, Find("BodyBack").transform.localPosition.y, 4);
        Assert.Equal(0f, Find("BodyFront").transform.localPosition.y);
        Assert.False(On("backDampLocks[3]"));

        // Picking level 0 puts BodyBack back at 0 and moves the check to it.
        Run("tap TapOnCarBackDamp 0");
        Assert.Equal(0f, Find("BodyBack").transform.localPosition.y);
        Assert.True(On("backDampChecks[0]"));
    }

    [Fact]
    public void BoughtRimSwapsTheRimModelsAndKeepsTheWheelColour()
    {
        // Wheel colour 4 is green. Rim 2 shows the model Rim3 and hides the default Rim1, as rim 4
        // shows Rim5 further down, and the rim's own material copy carries the green as
        // _BaseColor.
        Run("tap RewardPlayerWithCash 5000", "tap TapOnCarWheelsColor 4", "tap TapOnConfirmCarStatsUpgrade",
            "tap TapOnCarWheel 2", "tap TapOnConfirmCarStatsUpgrade");
        Transform wheel = Find("Wheel3").transform;
        Assert.True(wheel.Find("Rim3").gameObject.activeSelf && !wheel.Find("Rim1").gameObject.activeSelf);
        Assert.Equal(new Color(0, 1, 0), wheel.Find("Rim3").GetComponent<MeshRenderer>().materials[0].GetColor("_BaseColor"));
        Assert.False(On("wheelsLocks[1]"));
        Assert.True(On("wheelsChecks[2]"));
    }

    [Fact]
    public void PicksAreBackOnTheCarAfterARestart()
    {
        Run("tap RewardPlayerWithCash 9000", "tap TapOnCarBodyColor 5", "tap TapOnConfirmCarStatsUpgrade",
            "tap TapOnCarFrontDamp 2", "tap TapOnConfirmCarStatsUpgrade", "tap TapOnCarWheel 4", "tap TapOnConfirmCarStatsUpgrade");
        // After Restart the red body (colour 5), the front body at -0.05, Rim5 and the opened
        // locks are all back.
        Restart();
        Assert.Equal(new Color(1, 0, 0), Colour("BodyFront", "BodyMeshColor"));
        Assert.Equal(-0.05f, Find("BodyFront").transform.localPosition.y, 4);
        Assert.True(Find("Wheel1").transform.Find("Rim5").gameObject.activeSelf);
        Assert.False(On("bodyColorLocks[4]") || On("frontDampLocks[1]") || On("wheelsLocks[3]"));
    }

    [Fact]
    public void StatUpgradeChargesThePriceAndWidensTheBar()
    {
        // The first speed upgrade costs 50: cash goes from 200 to 150 and the bar from 20 to 40.
        Run("tap TapOnCarSpeedPlus");
        Assert.Equal("50", Text("carStatsUpgradePriceText"));
        Run("tap TapOnConfirmCarStatsUpgrade");
        Assert.Equal("150", Text("cashIndicatorText"));
        Assert.Equal(40, Width("carStatSpeedIndicatorRect"));
    }

    [Fact]
    public void StatUpgradesCostTheirLevelsPriceUpTo100ThenThePlusIsHidden()
    {
        // 39200 more makes 39400. The nine upgrades from level 10 to 100 cost 39200 together, so
        // exactly 200 remains, the bar reaches 200 and the plus button is hidden.
        Run("tap RewardPlayerWithCash 39200");
        for (int level = 10; level < 100; level += 10) Run("tap TapOnCarTractionPlus", "tap TapOnConfirmCarStatsUpgrade");
        Assert.Equal(200, Cash);
        Assert.Equal(200, Width("carStatTractionIndicatorRect"));
        Assert.False(On("carUpgradeTractionPlusButton"));

        // The first accel upgrade goes through and lifts the level from 10 to 20. The second opens
        // the prize box instead, so the level stays 20, and after Restart the bar is 40 wide.
        Run("tap TapOnCarAccelPlus", "tap TapOnConfirmCarStatsUpgrade", "tap TapOnCarAccelPlus", "tap TapOnConfirmCarStatsUpgrade");
        Assert.True(On("surprizeContainer"));
        Assert.Equal(20, NewPersistentPlayerData.Instance.GetCarAccel(0));
        Restart();
        Assert.False(On("carUpgradeTractionPlusButton"));
        Assert.Equal(40, Width("carStatAccelIndicatorRect"));
    }

    [Fact]
    public void TutorialHintChainsRunAndAreRestored()
    {
        // Each step of the chain shows the next hint and hides the last. After all four stat
        // upgrades the first container closes and hintImage7 waits for the start button.
        Run("tap TapOnOpenUpgradeCarButton");
        Assert.True(On("hintImage2"));
        Run("tap TapOnUpgradeCarStats");
        Assert.True(On("hintImage3"));
        Run("tap TapOnCarSpeedPlus", "tap TapOnConfirmCarStatsUpgrade");
        Assert.True(On("hintImage4") && !On("hintImage3"));
        Run("tap TapOnCarAccelPlus", "tap TapOnConfirmCarStatsUpgrade", "tap TapOnCarBreakPlus", "tap TapOnConfirmCarStatsUpgrade",
            "tap TapOnCarTractionPlus", "tap TapOnConfirmCarStatsUpgrade");
        Assert.False(On("hintsContainer"));
        Assert.True(On("hintImage7"));

        Run("tap TapOnStartButton");
        Assert.True(On("hintImage8") && !On("hintImage7"));
        // After Restart the chain resumes at hintImage8, not at its beginning. Once the first time
        // mission has been picked, hintsContainer2 stays closed after a restart.
        Restart();
        Assert.False(On("hintsContainer"));
        Assert.True(On("hintImage8") && !On("hintImage7"));

        Run("tap TapOnStartButton", "tap TapOnPickTimeRacingMissions");
        Assert.True(On("hintImage9"));
        Run("tap TapOnTimeRacingMission 0");
        Restart();
        Assert.False(On("hintsContainer2"));
    }

    [Fact]
    public void OpenMissionLoadsItsScene()
    {
        // SeedWhere is given draws of 45 or more out of 100, and with that seed no video plays
        // before the radar mission loads.
        Random.InitState(SeedWhere(100, draw => draw >= 45));
        string output = Run("tap TapOnStartButton", "tap TapOnPickRadarRacingMissions", "tap TapOnRadarRacingMission 0");
        Assert.Contains("banner hidden", output);
        Assert.DoesNotContain("video", output);
        Assert.NotNull(GameplayDirector.Instance);
        // The garage director is gone once the mission scene is in, and cash is untouched.
        Assert.DoesNotContain(Engine.AllObjects, o => o.name == "NewGarageDirector");
        Assert.Equal(200, Cash);
    }

    [Fact]
    public void ClosedMissionShowsItsPriceAndIsBoughtOrOpensThePrizeBox()
    {
        Run("tap TapOnStartButton", "tap TapOnPickTrialRacingMissions", "tap TapOnTrialRacingMission 1");
        // Trial mission 1 costs 1000. With 200 cash the confirm opens the prize box, and its lock,
        // trialRacingMissionLocks[0], stays on.
        Assert.Equal("1000", Text("trialRacingMissionUnlockPriceText"));
        Run("tap TapOnConfirmUnlockTrialRacingMission");
        Assert.True(On("surprizeContainer"));
        Assert.True(On("trialRacingMissionLocks[0]"));

        // Time mission 2 costs 2400: 200 + 2400 - 2400 leaves 200.
        Run("tap RewardPlayerWithCash 2400", "tap TapOnTimeRacingMission 2", "tap TapOnConfirmUnlockTimeRacingMission");
        Assert.False(On("timeRacingMissionLocks[1]"));
        Assert.Equal(200, Cash);
        Assert.True(NewPersistentPlayerData.Instance.GetIsTimeRacingMissionOpened(2));
    }

    [Fact]
    public void FreeRideSharesFirstThenOpensItsMenuAndPromzonaIsBought()
    {
        string output = Run("tap TapOnStartButton", "tap TapOnPickFreeRideMission");
        Assert.Contains("OpenURL: file://", output);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "shareImage1.png")));
        Assert.False(On("freeRideMissionLock"));
        Assert.False(On("freeRideMissionPickContainer"));

        Run("tap TapOnPickFreeRideMission");
        Assert.True(On("freeRideMissionPickContainer"));
        Run("tap TapOnFreeRideMission 1");
        Assert.Equal("5000", Text("freeRideMissionUnlockPriceText"));
        // Promzona, free-ride mission 1, costs 5000: 200 + 4800 pays it down to 0. Tapping it
        // again loads a GameplayDirector scene that has no TrialRacingGameplayDirector.
        Run("tap RewardPlayerWithCash 4800", "tap TapOnConfirmUnlockFreeRideMission");
        Assert.False(On("freeRidePromzonaLock"));
        Assert.Equal(0, Cash);

        Run("tap TapOnFreeRideMission 1");
        Assert.NotNull(GameplayDirector.Instance);
        Assert.True(TrialRacingGameplayDirector.Instance == null);
    }

    [Fact]
    public void PrizeBoxPaysTheDrawnPrizeAfterTheRewardedVideo()
    {
        // The cash is paid only after the rewarded video, and the amount gained must be one of the
        // five prizes.
        string output = Run("tap TapOnOpenPrizeBox");
        Assert.Contains("rewarded video played", output);
        int prize = Cash - 200;
        Assert.Contains(prize, new[] { 50, 100, 250, 1000, 15000 });
        Assert.Equal(Cash.ToString(), Text("cashIndicatorText"));
        Assert.Contains("TryLuck cash=" + prize, output);
        Assert.False(On("prizeBox"));
    }

    [Fact]
    public void PrizeDrawBandsMatchTheirPrizes()
    {
        // The draw is out of 1000, and the bands split it as 0 to 399 for 50, 400 to 699 for 100,
        // 700 to 919 for 250, 920 to 989 for 1000, and 990 to 999 for 15000. The first and last
        // draw of each band are both checked, with the matching prize object shown.
        int[] bandEnds = { 400, 700, 920, 990, 1000 };
        int[] prizes = { 50, 100, 250, 1000, 15000 };
        for (int band = 0; band < 5; band++)
        {
            int low = band == 0 ? 0 : bandEnds[band - 1];
            int high = bandEnds[band] - 1;
            foreach (int edge in new[] { low, high })
            {
                Random.InitState(SeedWhere(1000, draw => draw == edge));
                int before = Cash;
                Run("tap TapOnOpenPrizeBox");
                Assert.Equal(prizes[band], Cash - before);
                Assert.True(On("prize" + (band + 1)));
            }
        }
    }

    [Fact]
    public void RemovingAdsForRealMoneyIsDeclinedAndChangesNothing()
    {
        // The store stub declines real money. Closing the shop leaves the remove-ads button in
        // place, and after Restart the banner is shown again.
        Run("tap TapOnRemoveAds");
        Assert.True(On("inappShopContainer"));
        Assert.Contains("PaymentDeclined", Run("tap TapOnRemoveAdsForRealMoney"));
        Run("tap TapOnBackInInappShop");
        Assert.False(On("inappShopContainer"));
        Assert.True(On("removeAdsButton"));
        Restart();
        Assert.Contains("banner shown", LastOutput);
    }

    [Fact]
    public void RemovingAdsForCashNeedsTheFullPrice()
    {
        // With 200 cash, removing ads for cash opens the prize box and GetNoAds stays false. 200 +
        // 979800 = 980000 is the full price, and paying it leaves 0.
        Run("tap TapOnRemoveAds", "tap TapOnRemoveAdsForCash");
        Assert.False(On("inappShopContainer"));
        Assert.True(On("surprizeContainer"));
        Assert.False(NewPersistentPlayerData.Instance.GetNoAds());

        Run("tap TapOnBackInSurprizeContainer", "tap RewardPlayerWithCash 979800", "tap TapOnRemoveAds");
        Assert.Contains("RemoveAdsForVirtualCash", Run("tap TapOnRemoveAdsForCash"));
        Assert.Equal(0, Cash);
        Assert.False(On("clickOnBannerHint") || On("removeAdsButton"));
        Restart();
        // The Appodeal initialization line is cut out first, so any other mention of a banner
        // after Restart fails the test.
        Assert.DoesNotContain("banner", LastOutput.Replace("Appodeal: initialized", ""));
        Assert.False(On("removeAdsButton"));
    }

    [Fact]
    public void PaidStorePurchaseRemovesAds()
    {
        // The store stub is switched to approve, so BuyConsumable 0 reaches ProcessPurchase and
        // sets the no-ads flag.
        UnityPurchasing.approvesPurchases = true;
        Assert.Contains("RemoveAdsForRealCash", Run("tap BuyConsumable 0"));
        Assert.True(NewPersistentPlayerData.Instance.GetNoAds());
    }

    [Fact]
    public void StartingTheProgramStartsTheTutelaSdk()
    {
        bool initialized = false;
        Tutela.TutelaSDK.Initialized += (sender, e) => initialized = true;
        Restart();
        Assert.True(initialized);
    }

    [Fact]
    public void BannerClickPays50()
    {
        // A banner click adds 50: cash goes from 200 to 250.
        Run("tap onBannerClicked");
        Assert.Equal("250", Text("cashIndicatorText"));
    }

    [Fact]
    public void UnskippableVideoAtAMissionStartPays150UnlessAdsWereRemoved()
    {
        // A draw under 45 out of 100 plays the non-skippable video before time mission 0 and pays
        // 150, taking cash from 200 to 350. After RemoveAdsForFree the same kind of draw plays no
        // video and pays nothing.
        Random.InitState(SeedWhere(100, draw => draw < 45));
        Assert.Contains("non-skippable video played", Run("tap TapOnTimeRacingMission 0"));
        Assert.Equal(350, Cash);

        Run("load garage", "tap RemoveAdsForFree");
        Random.InitState(SeedWhere(100, draw => draw < 45));
        Assert.DoesNotContain("video", Run("tap TapOnFreeRideMission 0"));
        Assert.Equal(350, Cash);
    }
}
