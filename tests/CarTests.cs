/*
 * Drives the gameplay scenes through Play's commands and checks the car. It covers how the
 * on-screen drive buttons become the VehicleController's throttle, brake, handbrake and steer
 * inputs, how Return resets the car, how the body colour bought in the garage and the camera
 * anchor reach the spawned car, and how city groups switch between near and far versions by the
 * car's distance. The constructor calls NewProfile before each test.
 */
using EVP;
using UnityEngine;
using Xunit;
using static Play;

public class CarTests
{
    public CarTests() => NewProfile();

    static VehicleController Vehicle => GameplayDirector.Instance.theCar.GetComponent<VehicleController>();

    [Fact]
    public void ButtonsBecomeTheVehiclesInputsAndReturnResetsIt()
    {
        Run("load freeRideGameplay", "set DriveControllerScript.Throttle true", "set DriveControllerScript.HandBreak true", "frames 1");
        Assert.Equal(1, Vehicle.throttleInput);
        Assert.Equal(1, Vehicle.handbrakeInput);
        // With both steer buttons held they cancel, and steer stays at 0 after five frames.
        Run("set DriveControllerScript.LeftSteer true", "set DriveControllerScript.RightSteer true", "frames 5");
        Assert.Equal(0, Vehicle.steerInput);
        Run("set DriveControllerScript.RightSteer false", "frames 5");
        // Steer moves toward the held side over several frames instead of jumping: five frames of
        // left alone reach -0.66, not -1.
        Assert.Equal(-0.66f, Vehicle.steerInput, 3);
        Run("set DriveControllerScript.LeftSteer false", "set DriveControllerScript.RightSteer true", "frames 20",
            "set DriveControllerScript.RightSteer false", "frames 1");
        // Releasing the button does not zero steer at once: one frame after twenty frames of
        // right, the input is still 0.934.
        Assert.Equal(0.934f, Vehicle.steerInput, 3);
        // Return is pressed with the car at speed 7, and two frames later the speed is 0.
        Run("set VehicleController.speed 7", "key Return", "frames 2");
        Assert.Equal(0, Vehicle.speed);
    }

    /// <summary>
    /// Moving forward, reverse becomes brake 1; moving backward, throttle becomes brake 1. A button
    /// that points the way the car moves, or any button at speed 0, is a drive input: +1 for
    /// throttle, -1 for reverse.
    /// </summary>
    [Theory]
    [InlineData(5f, true, false, 1f, 0f)]
    [InlineData(5f, false, true, 0f, 1f)]
    [InlineData(0f, false, true, -1f, 0f)]
    [InlineData(0f, true, false, 1f, 0f)]
    [InlineData(-5f, true, false, 0f, 1f)]
    [InlineData(-5f, false, true, -1f, 0f)]
    public void ForwardAndReverseDependOnTheSpeed(float speed, bool throttle, bool reverse, float throttleInput, float brakeInput)
    {
        Run("load timeRacingGameplay1", "set VehicleController.speed " + speed,
            "set DriveControllerScript.Throttle " + throttle, "set DriveControllerScript.Reverse " + reverse, "frames 1");
        Assert.Equal(throttleInput, Vehicle.throttleInput);
        Assert.Equal(brakeInput, Vehicle.brakeInput);
    }

    [Fact]
    public void CarTakesTheGarageColourAndCarriesTheCameraAnchor()
    {
        // The 200 starting cash plus 5000 covers body colour 8 before the trial mission loads, and
        // the car's bodyMesh must then carry that orange, (1, 0.5, 0).
        Run("tap RewardPlayerWithCash 5000", "tap TapOnCarBodyColor 8", "tap TapOnConfirmCarStatsUpgrade", "tap TapOnTrialRacingMission 0");
        Assert.Equal(new Color(1f, 0.5f, 0f), Colour("bodyMesh", "BodyMeshColor"));
        // The camera anchor hangs under the car's centerOfMass object and sits at world (0, 0.5,
        // 0).
        Transform anchor = GameplayDirector.Instance.mainCameraAnchor.transform;
        Assert.Equal("centerOfMass", anchor.parent.name);
        Assert.Equal(new Vector3(0, 0.5f, 0), anchor.position);
    }

    [Fact]
    public void CityFarFromTheCarSwitchesOffAndNearSwitchesOn()
    {
        // On load the fence group shows near and hides far; with the car moved to x = 100, one
        // frame swaps them and also shows block.
        Run("load radarRacingGameplay1");
        Transform fence = Find("fence").transform;
        Assert.True(fence.Find("near").gameObject.activeSelf && !fence.Find("far").gameObject.activeSelf);
        GameplayDirector.Instance.theCar.transform.position = new Vector3(100, 0, 0);
        Run("frames 1");
        Assert.False(fence.Find("near").gameObject.activeSelf);
        Assert.True(fence.Find("far").gameObject.activeSelf && fence.Find("block").gameObject.activeSelf);
    }

    [Fact]
    public void CullingCursorWalksAllGroupsAcrossFrames()
    {
        Run("load freeRideGameplay");
        Transform roads = Find("roads").transform;
        // With sixty extra objects under roads and the car moved to x = 140, the fence still shows
        // near after the first frame and switches to far only in the second, so the switching is
        // spread over frames.
        for (int i = 0; i < 60; i++) new GameObject("extra").transform.parent = roads;
        Transform fence = Find("fence").transform;
        GameplayDirector.Instance.theCar.transform.position = new Vector3(140, 0, 0);
        Run("frames 1");
        Assert.True(fence.Find("near").gameObject.activeSelf);
        Run("frames 1");
        Assert.False(fence.Find("near").gameObject.activeSelf);
        Assert.True(fence.Find("far").gameObject.activeSelf);
    }
}
