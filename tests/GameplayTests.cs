/*
 * Checks the gameplay scene that Scenes builds: level setup, control choice, pausing, the timer,
 * parking and collisions. Every test starts through Scenes.Play or Drive, both of which relaunch
 * the engine. Tests then call handlers directly and run Engine.Frame wherever a scene load or an
 * Update must take effect. Contacts are delivered by SendMessage, and visibility is checked with
 * Shown, which sees only objects whose parents are active too.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// These look the object up on every use, so they still reach the live object after a scene
    /// reload replaces everything.
    /// </summary>
    static EVP.VehicleCameraController Camera => Find<EVP.VehicleCameraController>("MainCamera");
    static PauseScreen Pause => Find<PauseScreen>("ScreenManager");

    [Fact]
    public void LevelSetupShowsTheObjectiveAndItsVehicleSpotAndCameraThenOkResumes()
    {
        Scenes.Play(3);
        LevelSelection game = Find<LevelSelection>("LevelManager");
        // Level 3 reads entry 2 because ObjectiveText is indexed from zero.
        Assert.Equal(game.ObjectiveText[2], game.ObjectiveTextReference.text);
        Assert.True(Shown("ObjectiveScreen"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Backhoe"));
        Assert.True(Shown("BeginingPointParking"));
        Assert.Same(game.Backhoe.transform, Camera.target);
        Assert.Same(GameObject.Find("FixedTarget3").transform, Camera.targetFixedPosition);
        // Scenes builds the follow values as 10 and 0.5, so these prove that level 3 changed them.
        Assert.Equal(13, Camera.smoothFollowSettings.distance);
        Assert.Equal(0.7f, Camera.smoothFollowSettings.viewHeightRatio);

        game.OnClickOk(true);
        Assert.False(Shown("ObjectiveScreen"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelsFiveAndSixKeepTheCamerasFollowValues()
    {
        Scenes.Play(5);
        Assert.Same(Find<LevelSelection>("LevelManager").Excavator.transform, Camera.target);
        Assert.Equal(10, Camera.smoothFollowSettings.distance);
        Assert.Equal(8, Camera.smoothFollowSettings.height);
    }

    [Fact]
    public void LevelsSevenToTenMoveTheVehicleToTheStartPosition()
    {
        Scenes.Play(7);
        Transform start = GameObject.Find("StartPosition").transform;
        Transform truck = Find<LevelSelection>("LevelManager").MixerTruck.transform;
        // Vector3 and Quaternion are structs without an Equals override, so these compare field by
        // field.
        Assert.Equal(start.position, truck.position);
        Assert.Equal(start.rotation, truck.rotation);
        Assert.True(Shown("MiddlePointParking"));
    }

    [Theory]
    [InlineData("Steering", "SteeringWheel")]
    [InlineData("Buttons", "ButtonsLeftRight")]
    [InlineData("Tilt", null)]
    public void SavedControlIsAppliedAtStartAndItsButtonDisabled(string control, string shown)
    {
        PlayerPrefs.SetString("SelectedControl", control);
        Scenes.Play(1);
        Assert.Equal(shown == "SteeringWheel", Shown("SteeringWheel"));
        Assert.Equal(shown == "ButtonsLeftRight", Shown("ButtonsLeftRight"));
        Assert.Equal(control != "Steering", Pause.SteeringSelection.enabled);
        Assert.Equal(control != "Buttons", Pause.ButtonsLR.enabled);
        Assert.Equal(control != "Tilt", Pause.Tilt.enabled);
    }

    [Fact]
    public void TiltSteersTheVehicleFrameAfterFrame()
    {
        PlayerPrefs.SetString("SelectedControl", "Tilt");
        Scenes.Play(1);
        EVP.VehicleController vehicle = Find<UIhandler>("ControlsManager").VC;
        foreach (float tilt in new[] { 0.3f, -0.5f })
        {
            Input.acceleration = new Vector3(tilt, 0, 0);
            // Frame runs Update, and the steer input is expected to follow the tilt's x on every
            // frame, not only the first.
            Engine.Frame();
            Assert.Equal(tilt, vehicle.steerInput);
        }
    }

    [Fact]
    public void PauseChoicesShowTheirControlsResumeAndSave()
    {
        Drive(1);
        // Each entry holds the handler, the name it saves, and the panel expected to be shown,
        // with null meaning none.
        var choices = new (System.Action pick, string control, string shown)[]
        {
            (Pause.OnClickButtonsLeftRight, "Buttons", "ButtonsLeftRight"),
            (Pause.OnClickSteering, "Steering", "SteeringWheel"),
            (Pause.OnClickTilt, "Tilt", null),
        };
        foreach (var (pick, control, shown) in choices)
        {
            // Pausing before each pick means every choice is made from the pause screen, switching
            // away from the previous one.
            Pause.OnPause();
            pick();
            Assert.False(Shown("PauseScreen"));
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(control, PlayerPrefs.GetString("SelectedControl"));
            Assert.Equal(shown == "ButtonsLeftRight", Shown("ButtonsLeftRight"));
            Assert.Equal(shown == "SteeringWheel", Shown("SteeringWheel"));
        }
    }

    [Fact]
    public void PauseStopsTimeResumeRestartsItAndMainMenuLeaves()
    {
        Drive(1);
        Pause.OnPause();
        Assert.True(Shown("PauseScreen"));
        Assert.Equal(0, Time.timeScale);
        Pause.OnResume();
        Assert.False(Shown("PauseScreen"));
        Assert.Equal(1, Time.timeScale);

        Pause.OnPauseMainMenu();
        // The handler only requests a scene, so a Frame is needed before loadedLevel changes.
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Drive(1);
        Pause.OnBack();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TimeUpShowsItsScreenStopsTheMusicAndTimeThenRestartReloads()
    {
        Drive(2);
        // Timer2's Start has already set 120 during Play, so this value sticks. With 0.02 s frames
        // at timeScale 1, it falls to 0.01 and then to -0.01, so time up fires on the second
        // frame.
        Timer2.seconds = 0.03f;
        Frames(2);
        Assert.True(Shown("TimeUpScreen"));
        AudioSource music = Find<AudioSource>("MainCamera");
        Assert.True(music.stopped);
        Assert.Equal("TimeUp", music.lastPlayed.name);
        Assert.Equal(0, Time.timeScale);

        Pause.OnRestart();
        Engine.Frame();
        Assert.False(Shown("TimeUpScreen"));
        Assert.True(Shown("Lifter"));
        // After the reload, the new Timer2 starts at 120, and one frame takes off at most 0.02.
        Assert.True(Timer2.seconds > 119);
    }

    [Fact]
    public void TimerStandsStillWhilePaused()
    {
        Scenes.Play(1);
        // The objective screen holds timeScale at 0, so deltaTime is 0 and the five frames leave
        // seconds unchanged.
        float left = Timer2.seconds;
        Frames(5);
        Assert.Equal(left, Timer2.seconds);
        Find<LevelSelection>("LevelManager").OnClickOk(true);
        Frames(5);
        // After OK, five 0.02 s frames take about 0.1 s off.
        Assert.True(Timer2.seconds < left);
    }

    /// <summary>
    /// Passes the vehicle's own Collider. This throws if the spot is not active, because Find then
    /// returns null.
    /// </summary>
    static void Park(string spot, GameObject vehicle) =>
        GameObject.Find(spot).SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());

    /// <summary>
    /// Created outside a build, so it is registered and untagged but has no scripts.
    /// </summary>
    static GameObject Rock() => new GameObject("Rock").AddComponent<Collider>().gameObject;

    [Fact]
    public void ParkingCompletesTheLevelUnlocksTheNextAndNextPlaysIt()
    {
        LevelSelection game = Drive(1);
        Park("EndPointParking", game.MixerTruck);
        Assert.True(Shown("LevelCompletion"));
        AudioSource music = Find<AudioSource>("MainCamera");
        Assert.True(music.stopped);
        Assert.Equal("LevelComplete", music.lastPlayed.name);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock"));

        Pause.OnLevelNext();
        Engine.Frame();
        // OnLevelNext is expected to pick level 2, and the reloaded scene follows the Lifter.
        Assert.Equal(2, LevelNoPassing.SelectedLevel);
        Assert.Same(Find<LevelSelection>("LevelManager").Lifter.transform, Camera.target);
    }

    [Fact]
    public void OnlyTheNewestUnlockedLevelRaisesUnlock()
    {
        // Engine.Reset does not clear PlayerPrefs, so this value lasts across both relaunches and
        // is expected to stay at 3.
        PlayerPrefs.SetInt("Unlock", 3);
        Park("EndPointParking", Drive(2).Lifter);
        Assert.True(Shown("LevelCompletion"));
        Park("BeginingPointParking", Drive(6).StoneCutter);
        Assert.True(Shown("LevelCompletion"));
        Assert.Equal(3, PlayerPrefs.GetInt("Unlock"));
    }

    [Fact]
    public void OnlyAPlayerCompletesTheLevel()
    {
        Drive(1);
        Park("EndPointParking", Rock());
        Assert.False(Shown("LevelCompletion"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelTenCompletesTheGame()
    {
        Park("EndPointParking", Drive(10).DumperTruck);
        Assert.True(Shown("GameCompletion"));
        Assert.False(Shown("LevelCompletion"));
        // Level 10 shows GameCompletion instead of LevelCompletion and leaves Unlock untouched.
        Assert.Equal(0, PlayerPrefs.GetInt("Unlock"));
    }

    [Fact]
    public void GameOverLinksGoHomeAndOpenTheStorePages()
    {
        Drive(1);
        Pause.OnGameOverScreen("RateUs");
        // ConsoliAds.Instance still points to the main menu's object, because loading a scene
        // clears Engine.objects but not that static field.
        Assert.Equal(ConsoliAds.Instance.rateUsURL, Application.openedURL);
        Pause.OnGameOverScreen("Harvesting");
        Assert.EndsWith("harvesting", Application.openedURL);
        Pause.OnGameOverScreen("Home");
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void HittingAnythingButAPlayerPlaysTheCollisionClip()
    {
        LevelSelection game = Drive(1);
        AudioSource source = game.MixerTruck.GetComponent<AudioSource>();
        // The Lifter is inactive but tagged Player, so hitting it is expected to play nothing.
        game.MixerTruck.SendMessage("OnCollisionEnter", new Collision(game.Lifter.GetComponent<Collider>()));
        Assert.Null(source.lastPlayed);
        game.MixerTruck.SendMessage("OnCollisionEnter", new Collision(Rock().GetComponent<Collider>()));
        Assert.Equal("Collision", source.lastPlayed.name);
    }
}
