/*
 * Plays trial races through host taps, with a fresh profile for each test. Frames advance
 * simulated time at 50 per second, so 100 frames race in 00:02.000. Finishes are checked for their
 * saved records, unlocks, payouts and screens. Random is seeded so that the first draw from 0 to
 * 99 decides whether a video plays at the finish.
 */
using UnityEngine;
using Xunit;
using static Play;

public class TrialTests
{
    public TrialTests()
    {
        NewProfile();
        // With a first draw of 45 or more, no video plays at the finish. The video test reseeds to
        // a draw below 45.
        Random.InitState(Play.SeedWhere(100, draw => draw >= 45));
    }

    static void StartTrial(int missionNum) => Run("tap TapOnTrialRacingMission " + missionNum);

    static void RaceAndFinish(int frames)
    {
        // Three checkpoints complete a mission, matching "0 из 3" on the briefing.
        Run("tap ShowMainQuest", "tap StartRaceTimer", "frames " + frames, "tap DoneCheckpoint", "tap DoneCheckpoint", "tap DoneCheckpoint");
    }

    [Fact]
    public void StartCountsTheAttemptAndShowsTheBriefing()
    {
        StartTrial(0);
        Assert.Contains("StartTrialRacing mission=0", LastOutput);
        Assert.Equal("Количество попыток: 1", Text("briefingTrysText"));
        Assert.Equal("Чекпоинты: 0 из 3", Text("mainQuestProgressText"));
        Assert.True(On("checkpoints[0]") && !On("checkpoints[1]"));
        Assert.True(On("presCamera1") && !On("mainCamera"));
        Assert.Equal(new Vector3(0, 0, 0), GameplayDirector.Instance.theCar.transform.position);
        Run("load trialRacingGameplay1");
        Assert.Equal("Количество попыток: 2", Text("briefingTrysText"));
    }

    [Fact]
    public void PresentationCamerasStepEvery4SecondsUntilTheMainQuest()
    {
        StartTrial(0);
        Run("frames 201");
        Assert.True(On("presCamera2") && !On("presCamera1"));
        // From 201 to 821 frames, the cameras step 2, 3, 4 and back to 1 every 200 frames, so at
        // 16.42 s camera 1 is on.
        Run("frames 620");
        Assert.True(On("presCamera1") && !On("presCamera4"));
        Run("tap ShowMainQuest");
        Assert.True(On("mainCamera") && On("mainQuestContainer") && !On("presCamera1"));
        Run("frames 300");
        Assert.True(On("mainCamera"));
        Run("tap HideMainQuest");
        Assert.True(On("presCamera1") && !On("mainQuestContainer"));
    }

    [Fact]
    public void RaceTimerCountsOnlyWhileRunning()
    {
        StartTrial(0);
        Run("tap StartRaceTimer", "frames 50");
        // 50 frames after the timer starts show one second. Stopping the timer freezes the text.
        Assert.Equal("Время: 00:01.000", Text("mainQuestTimeText"));
        Run("tap StopRaceTimer", "frames 50");
        Assert.Equal("Время: 00:01.000", Text("mainQuestTimeText"));
    }

    [Theory]
    [InlineData(83450, "01:23.450")]
    [InlineData(60005, "01:00.005")]
    [InlineData(999, "00:00.999")]
    [InlineData(1050, "00:01.050")]
    [InlineData(6000000, "100:00.000")]
    public void BestTimeIsShownAsMinutesSecondsAndMilliseconds(int milliseconds, string shown)
    {
        PlayerPrefs.SetInt("trialRacingBestResult2", milliseconds);
        // Scene numbers are one above the mission index, so trialRacingGameplay3 reads
        // trialRacingBestResult2.
        Run("load trialRacingGameplay3");
        Assert.Equal("Лучший результат: " + shown, Text("briefingBestResultText"));
    }

    [Fact]
    public void FinishSavesTheBestTimeUnlocksTheNextMissionAndPays()
    {
        StartTrial(0);
        RaceAndFinish(100);
        Assert.True(On("missionCompleteContainer") && On("missionCompleteBestResultText"));
        Assert.False(On("controlsContainer") || On("speedometrContainer") || On("mainQuestContainer"));
        // 200 starting cash plus 1350 for the finish. The slower run below pays 350, so a new best
        // time is worth 1000 of that.
        Assert.Equal(1550, Cash);
        Assert.Equal("00:02.000", Text("missionCompleteSpentTimeText"));
        Assert.Equal(2000, PlayerPrefs.GetInt("trialRacingBestResult0"));
        // The unlock flag is numbered two above the index: mission 0 sets flag 2, and mission 4
        // leaves flag 6 unset.
        Assert.Equal(1, PlayerPrefs.GetInt("isTrialRacingMission2Opened"));
        Assert.True(DriveControllerScript.instance.HandBreak);
        Assert.Contains("DoneTrialRacing mission=0", LastOutput);
        Run("load garage");
        Assert.False(On("trialRacingMissionLocks[0]"));
    }

    [Fact]
    public void SlowerFinishKeepsTheRecordAndPaysNoBestTimeBonus()
    {
        StartTrial(0);
        RaceAndFinish(100);
        Run("load trialRacingGameplay1");
        RaceAndFinish(150);
        Assert.Equal("00:03.000 (Лучший результат: 00:02.000)", Text("missionCompleteSpentTimeText"));
        Assert.Equal("+0", Text("missionCompleteSpentTimeCashText"));
        Assert.Equal(1550 + 350, Cash);
        Assert.False(On("missionCompleteBestResultText"));
    }

    [Fact]
    public void FinishShowsAVideoAtThePauseUnlessAdsWereRemoved()
    {
        StartTrial(0);
        Random.InitState(SeedWhere(100, draw => draw < 45));
        RaceAndFinish(10);
        Assert.Contains("non-skippable video played", LastOutput);
        // A 10-frame finish pays 150 more than the 100-frame one, with the video shown.
        Assert.Equal(200 + 1350 + 150, Cash);

        Run("tap RemoveAdsForFree", "load trialRacingGameplay1");
        Random.InitState(SeedWhere(100, draw => draw < 45));
        RaceAndFinish(10);
        Assert.DoesNotContain("video", LastOutput);
    }

    [Fact]
    public void LastMissionUnlocksNothing()
    {
        Run("load trialRacingGameplay5");
        RaceAndFinish(10);
        Assert.Equal(0, PlayerPrefs.GetInt("isTrialRacingMission6Opened"));
        // 10 frames at 20 ms each save 200 ms as the best time.
        Assert.Equal(200, PlayerPrefs.GetInt("trialRacingBestResult4"));
    }

    [Fact]
    public void DropFewSecondsCutsATenthOfTheTimeAfterTheVideo()
    {
        StartTrial(0);
        RaceAndFinish(4000);
        // 4000 frames are 80 s, a tenth of which is 8 s. After the rewarded video the record
        // becomes 72000 without any cash paid.
        Assert.Equal("Скинуть\n8 секунд!", Text("dropFewSecondsButtonText"));
        int paid = Cash;
        Assert.Contains("rewarded video played", Run("tap DropFewSeconds"));
        Assert.False(On("dropFewSecondsButton"));
        Assert.Equal(72000, PlayerPrefs.GetInt("trialRacingBestResult0"));
        Assert.Equal("01:12.000", Text("missionCompleteSpentTimeText"));
        Assert.Equal(paid, Cash);
    }

    [Fact]
    public void DropFewSecondsPaysTheBestTimeBonusItEarns()
    {
        PlayerPrefs.SetInt("trialRacingBestResult0", 2500);
        StartTrial(0);
        RaceAndFinish(150);
        Assert.Equal(200 + 350, Cash);
        // The 3 s finish missed the 2500 record. Dropping 1 s gives 2000, which beats it and pays
        // the 1000 bonus late.
        Assert.Equal("Скинуть\n1 секунд!", Text("dropFewSecondsButtonText"));
        Run("tap DropFewSeconds");
        Assert.Equal(200 + 1350, Cash);
        Assert.Equal(2000, PlayerPrefs.GetInt("trialRacingBestResult0"));
    }

    [Fact]
    public void RespawnMovesTheCarToTheCurrentCheckpointAndLosesTheBonus()
    {
        StartTrial(0);
        // Speed is set first so that the respawn's reset to 0 can be seen. The car moves to the
        // checkpoint at (100, 0, 0), facing 90 degrees.
        Run("set VehicleController.speed 12", "tap DoneCheckpoint", "tap RespawnCar", "frames 1");
        Transform car = GameplayDirector.Instance.theCar.transform;
        Assert.Equal(new Vector3(100, 0, 0), car.position);
        Assert.Equal(new Vector3(0, 90, 0), car.eulerAngles);
        Assert.Equal(0, car.GetComponent<EVP.VehicleController>().speed);
        Run("tap DoneCheckpoint", "tap DoneCheckpoint");
        Assert.Equal("+0", Text("missionCompleteNoRespawnCashText"));
        // The respawn loses the no-respawn bonus, so the full race pays 1100 instead of 1350.
        Assert.Equal(200 + 1100, Cash);
    }

    [Fact]
    public void ShareResultSharesAPictureOfTheScreen()
    {
        StartTrial(0);
        RaceAndFinish(10);
        Assert.Contains("shareImage1.png", Run("tap TapOnShareResult"));
    }
}
