/*
 * Checks the persistent player profile through host taps and direct calls, on a fresh profile for
 * each test. A new profile starts with 200 cash, so 700 rewarded shows as 900.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ProfileTests
{
    public ProfileTests() => NewProfile();

    static NewPersistentPlayerData Profile => NewPersistentPlayerData.Instance;

    [Fact]
    public void PublicCallsChangeTheProfileAndItSurvivesARestart()
    {
        // A restart reloads only what was saved, so the asserts below see persisted state and
        // rebuilt garage UI.
        Run("tap RewardPlayerWithCash 700", "tap OpenFreeRideMission", "tap RemoveAdsForFree", "tap PickBodyColor 0");
        Restart();
        Assert.Equal(900, Cash);
        Assert.True(Profile.GetIsFreeRideMissionOpened() && Profile.GetNoAds());
        Assert.Equal("900", Text("cashIndicatorText"));
        Assert.False(On("freeRideMissionLock") || On("removeAdsButton") || On("clickOnBannerHint"));
    }

    [Fact]
    public void FirstRunCashIsGrantedOnce()
    {
        Run("tap TapOnCarSpeedPlus", "tap TapOnConfirmCarStatsUpgrade");
        Restart();
        // Refresh must not grant the first-run cash again: 200 minus the speed upgrade price
        // leaves 150.
        Profile.Refresh();
        Assert.Equal(150, Cash);
    }

    [Fact]
    public void MissionPricesHoldForIndices1To4Only()
    {
        // Indices 0 and 5 price at 0, and the purchases below show that this means out of range,
        // not free.
        Assert.Equal(new[] { 0, 1000, 2400, 5000, 10000, 0 },
            new[] { 0, 1, 2, 3, 4, 5 }.Select(i => Profile.GetTrialRacingMissionOpenPrice(i)));
        Assert.Equal(10000, Profile.GetRadarRacingMissionOpenPrice(4));
        Assert.Equal(2400, Profile.GetTimeRacingMissionOpenPrice(2));
        Profile.RewardPlayerWithCash(100000);
        Assert.False(Profile.BuyTrialRacingMission(0) || Profile.BuyTrialRacingMission(5));
        Assert.Equal(100200, Cash);
    }

    [Fact]
    public void PartsAreBoughtOnlyInTheirIndexRangeAndWithEnoughCash()
    {
        Profile.RewardPlayerWithCash(100000);
        Assert.False(Profile.BuyGlassColor(0) || Profile.BuyGlassColor(9) || Profile.BuyFrontDamp(0) || Profile.BuyBackDamp(5) || Profile.BuyWheels(5));
        Assert.Equal(100200, Cash);
        Assert.True(Profile.BuyWheelsColor(8) && Profile.GetIsWheelsColorOpened(8) && Profile.GetPickedWheelsColor() == 8);
        Assert.False(Profile.GetIsWheelsColorOpened(9));
        // The negative reward leaves exactly the headlamp price, too little for the body colour
        // and emptied by the headlamps.
        Run("tap RewardPlayerWithCash -99450");
        Assert.False(Profile.BuyBodyColor(1));
        Assert.True(Profile.BuyFrontHeadlampsColor(1));
        Assert.Equal(0, Cash);
    }

    [Fact]
    public void StatsStartAtLevel10AndStopAt100()
    {
        Assert.Equal(10, Profile.GetCarBreak(0));
        Assert.Equal(0, Profile.GetCarBreak(1));
        Profile.RewardPlayerWithCash(50000);
        // Nine steps of 10 take car 0 from level 10 to 100 and cost 39200 in total.
        for (int i = 0; i < 9; i++) Assert.True(Profile.BuyCarBreakUpgrade(0));
        Assert.Equal(100, Profile.GetCarBreak(0));
        Assert.Equal(0, Profile.GetCarUpgradeBreakCurrentPrice(0));
        Assert.False(Profile.BuyCarBreakUpgrade(0) || Profile.BuyCarSpeedUpgrade(1));
        Assert.Equal(50200 - 39200, Cash);
    }
}
