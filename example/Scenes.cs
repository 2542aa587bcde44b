// The engine's part that the scene files would play: builds, in code, the objects of scenes 0, 1
// and 2 with src/'s components and the values the scenes set on their public fields. Art and
// clips are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Supplies the gameplay scenes in code: Launch installs Build as Engine.BuildScene, and each
/// Engine.Frame that follows a load request clears Engine.objects and calls Build with the
/// requested index. Build runs with Engine.building set, so the SetActive calls in New wake nothing
/// yet. Frame then sends Awake and OnEnable to active root objects and their active children before
/// any Start.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds ten strings, one per level, passed whole to LevelSelection.ObjectiveText. The tests
    /// expect level 3 to show entry 2, so the entries are indexed by level minus one.
    /// </summary>
    static readonly string[] Objectives =
    {
        "Level 1: drive the mixer truck to the end point parking.",
        "Level 2: drive the lifter to the end point parking.",
        "Level 3: drive the backhoe to the beginning point parking.",
        "Level 4: drive the dumper truck to the end point parking.",
        "Level 5: drive the excavator to the beginning point parking.",
        "Level 6: drive the stone cutter to the beginning point parking.",
        "Level 7: drive the mixer truck to the middle point parking.",
        "Level 8: drive the lifter to the middle point parking.",
        "Level 9: drive the backhoe to the end point parking.",
        "Level 10: drive the dumper truck to the end point parking.",
    };

    /// <summary>Starts the game anew at the main menu, as the player does on launch.</summary>
    public static void Launch()
    {
        // Reset must come before LoadScene because it sets the pending scene back to -1, which
        // would cancel the request. It leaves PlayerPrefs and the game's statics as they are.
        Engine.Reset();
        Engine.BuildScene = Build;
        SceneManager.LoadScene(0);
        // Scene 0 is only built here, because LoadScene just records the index.
        Engine.Frame();
    }

    /// <summary>Launches, presses Play, picks level (none for 0) and Next, and runs the frame that loads what follows.</summary>
    public static LevelNoPassing Play(int level)
    {
        Launch();
        // The scene that OnPlay requests is built by the Frame that follows.
        Find<MainMenuControls>("MainMenu").OnPlay();
        Engine.Frame();
        LevelNoPassing levels = Find<LevelNoPassing>("LevelSelection");
        // With 0, LevelNo is skipped and OnNext runs with no level picked.
        if (level > 0) levels.LevelNo(level);
        levels.OnNext();
        // If OnNext requested a scene, this Frame replaces every object, so the returned component
        // no longer belongs to a live object and Find cannot reach it.
        Engine.Frame();
        return levels;
    }

    /// <summary>
    /// GameObject.Find returns null for a name that is missing or not active in the hierarchy, so
    /// this throws NullReferenceException in those cases. It returns null if the object has no T.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Every index other than 0 and 1 builds gameplay. Frame never passes a negative index because
    /// it only builds when the pending index is 0 or more.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0) MainMenu();
        else if (index == 1) LevelSelectionScene();
        else Gameplay();
    }

    /// <summary>
    /// The GameObject constructor registers the object in Engine.objects. A child of an inactive
    /// parent keeps activeSelf but is hidden from Find until the parent is shown.
    /// </summary>
    static GameObject New(string name, bool active = true, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// AudioSource is a Behaviour, not a MonoBehaviour, so Engine sends it no messages. It only
    /// records the last PlayOneShot and whether Stop was called.
    /// </summary>
    static AudioSource Source(GameObject o) => o.AddComponent<AudioSource>();

    static void MainMenu()
    {
        // When the first Frame wakes this object, its Awake sets ConsoliAds.Instance. That happens
        // before PluginsInitialization's Start reads the value.
        ConsoliAds ads = New("ConsoliAds").AddComponent<ConsoliAds>();
        ads.rateUsURL = "market://details?id=com.example.constructionparking";
        ads.moreFunURL = "market://search?q=pub:Example";
        New("PluginsInitialization").AddComponent<PluginsInitialization>();
        New("GameUtils").AddComponent<GameUtils>();
        New("Interstitial").AddComponent<AdsSimplifier>().AdIndex = 1;

        GameObject camera = New("MainMenuCamera");
        Source(camera).enabled = false;
        MainMenuControls menu = New("MainMenu").AddComponent<MainMenuControls>();
        // Both screens start hidden. RemoveAds and SoundsOn are children of MainMenuScreen, so
        // Find cannot see them until that screen is active.
        menu.MainMenuScreen = New("MainMenuScreen", false);
        menu.ExitScreen = New("ExitScreen", false);
        menu.RemoveAdds = New("RemoveAds", true, menu.MainMenuScreen);
        menu.SoundsOn = New("SoundsOn", false, menu.MainMenuScreen);
        menu.MainMenuCamera = camera;
        menu.a_s = Source(menu.gameObject);
        menu.click = new AudioClip("click");
    }

    static void LevelSelectionScene()
    {
        GameObject camera = New("LevelSelectionCamera");
        Source(camera);
        LevelNoPassing levels = New("LevelSelection").AddComponent<LevelNoPassing>();
        levels.LevelSelectionScreen = New("LevelSelectionScreen");
        levels.LoadingScreen = New("LoadingScreen", false);
        // Range(2, 9) yields 2 through 10: nine locks named Lock2 to Lock10. Array index i
        // therefore holds the lock of level i + 2, and level 1 has no lock.
        levels.Lock = Enumerable.Range(2, 9).Select(i => New("Lock" + i, true, levels.LevelSelectionScreen)).ToArray();
        // Ten buttons, Level1 to Level10, where index i is level i + 1.
        levels.LevelSelectionButtons = Enumerable.Range(1, 10)
            .Select(i => New("Level" + i, true, levels.LevelSelectionScreen).AddComponent<Button>()).ToArray();
        levels.LevelSelectionCamera = camera;
        levels.a_s = Source(levels.gameObject);
        levels.click = new AudioClip("click");
    }

    /// <summary>
    /// MainCamera carries the AudioSource, SoundManager and camera controller. Its AudioSource is
    /// the one the tests read to check that music stopped and which clip played.
    /// </summary>
    static void Gameplay()
    {
        GameObject camera = New("MainCamera");
        Source(camera);
        SoundManager sounds = camera.AddComponent<SoundManager>();
        sounds.LevelComplete = new AudioClip("LevelComplete");
        sounds.TimeUp = new AudioClip("TimeUp");
        EVP.VehicleCameraController follow = camera.AddComponent<EVP.VehicleCameraController>();
        // These are the starting follow values. The tests expect levels 5 and 6 to keep 10 and 8,
        // and level 3 to change them to 13 and 0.7.
        follow.smoothFollowSettings.distance = 10;
        follow.smoothFollowSettings.height = 8;
        follow.smoothFollowSettings.viewHeightRatio = 0.5f;
        // Six root objects, FixedTarget1 to FixedTarget6. The tests expect level 3 to aim
        // targetFixedPosition at FixedTarget3.
        camera.AddComponent<FixedTargets>().targets = Enumerable.Range(1, 6).Select(i => New("FixedTarget" + i).transform).ToArray();

        GameObject controls = New("ControlsManager");
        // UIhandler and the vehicle controller share ControlsManager. VC is the controller whose
        // steerInput SteerSelection writes.
        controls.AddComponent<UIhandler>().VC = controls.AddComponent<EVP.VehicleController>();

        PauseScreen pause = New("ScreenManager").AddComponent<PauseScreen>();
        // The pause screen and time-up screen are hidden at start. The three choice buttons are
        // children of PauseScreen, so they are reachable only through these fields while it is
        // hidden.
        pause.pScreen = New("PauseScreen", false);
        pause.TimeUpScreen = New("TimeUpScreen", false);
        pause.ButtonsLeftRight = New("ButtonsLeftRight", false);
        pause.Steering = New("SteeringWheel", false);
        pause.Tilt = New("TiltButton", true, pause.pScreen).AddComponent<Button>();
        pause.SteeringSelection = New("SteeringButton", true, pause.pScreen).AddComponent<Button>();
        pause.ButtonsLR = New("ButtonsButton", true, pause.pScreen).AddComponent<Button>();
        pause.ButtonClicks = new AudioClip("click");

        LevelSelection level = New("LevelManager").AddComponent<LevelSelection>();
        // Timer2.Update reports time up once, to both pauseScreen and levelSelection, so both
        // references must be set before its first Update.
        Timer2 timer = New("Timer").AddComponent<Timer2>();
        timer.pauseScreen = pause;
        timer.levelSelection = level;

        level.GamePlayCamera = camera;
        level.ObjectiveText = Objectives;
        level.ObjectiveScreen = New("ObjectiveScreen", false);
        level.ObjectiveTextReference = New("ObjectiveText", true, level.ObjectiveScreen).AddComponent<Text>();
        level.position = New("StartPosition");
        // The start pose is (0, 0, -40), turned 90 degrees about y. The tests expect levels 7 to
        // 10 to move the vehicle here.
        level.position.transform.position = new Vector3(0, 0, -40);
        level.position.transform.rotation = Quaternion.Euler(0, 90, 0);

        // All six vehicles start inactive. Each is tagged Player and has a Collider, a
        // CollisionDetection and an AudioSource.
        level.MixerTruck = Vehicle("MixerTruck");
        level.Lifter = Vehicle("Lifter");
        level.Backhoe = Vehicle("Backhoe");
        level.DumperTruck = Vehicle("DumperTruck");
        level.Excavator = Vehicle("Excavator");
        level.StoneCutter = Vehicle("StoneCutter");

        // One LevelCompletion and one GameCompletion object are shared by all three parking spots.
        // Both start hidden.
        GameObject levelCompletion = New("LevelCompletion", false);
        GameObject gameCompletion = New("GameCompletion", false);
        level.BeginingPointParking = Parking("BeginingPointParking", camera, levelCompletion, gameCompletion);
        level.MiddlePointParking = Parking("MiddlePointParking", camera, levelCompletion, gameCompletion);
        level.EndPointParking = Parking("EndPointParking", camera, levelCompletion, gameCompletion);

        // The vehicles' own scripts.
        level.MixerTruck.AddComponent<Rigidbody>().mass = 1500;
        unity_car2 mixer = level.MixerTruck.AddComponent<unity_car2>();
        mixer.maxMotorTorque = 400;
        mixer.maxbrakeTorque = 2;
        mixer.maxSteeringAngle = 30;
        mixer.wheels = New("WheelColliders", true, level.MixerTruck);
        mixer.wheels1 = New("WheelMeshes", true, level.MixerTruck);
        // Wheels is called for both groups, so each group gets four WheelCollider children. Only
        // the first group's colliders, ordered FrontLeft, FrontRight, BackLeft, BackRight, go into
        // the axle.
        WheelCollider[] wheels = Wheels(mixer.wheels);
        Wheels(mixer.wheels1);
        // A single axle holds all four wheels with motor, steering and brake all on.
        mixer.axleInfos = new System.Collections.Generic.List<AxleInfo>
        {
            new AxleInfo { leftFrontWheel = wheels[0], rightFrontWheel = wheels[1], leftBackWheel = wheels[2],
                           rightBackWheel = wheels[3], motor = true, steering = true, brake = true },
        };

        level.Lifter.AddComponent<Rigidbody>();
        level.Lifter.AddComponent<Car>();

        unity_car backhoe = level.Backhoe.AddComponent<unity_car>();
        WheelCollider[] backhoeWheels = Wheels(New("WheelColliders", true, level.Backhoe));
        // Indices 0 to 3 follow the order that Wheels builds.
        backhoe.frontLeft = backhoeWheels[0];
        backhoe.frontRight = backhoeWheels[1];
        backhoe.backLeft = backhoeWheels[2];
        backhoe.backRight = backhoeWheels[3];

        level.DumperTruck.AddComponent<Rigidbody>();
        level.DumperTruck.AddComponent<Movement>();

        // Belt and Track are children of the Excavator, so Wake reaches their scripts only once
        // the Excavator becomes active.
        New("Belt", true, level.Excavator).AddComponent<Belt>();
        GameObject track = New("Track", true, level.Excavator);
        track.AddComponent<Renderer>();
        track.AddComponent<TextureOffset>();
    }

    /// <summary>
    /// The Collider sits on the vehicle itself, so GetComponent&lt;Collider&gt; finds it rather
    /// than a WheelCollider on a child. The tests rely on the Player tag: a Rock without it neither
    /// parks nor stays silent on collision.
    /// </summary>
    static GameObject Vehicle(string name)
    {
        GameObject vehicle = New(name, false);
        vehicle.tag = "Player";
        vehicle.AddComponent<Collider>();
        CollisionDetection collision = vehicle.AddComponent<CollisionDetection>();
        collision.Source = Source(vehicle);
        collision.CollisionClip = new AudioClip("Collision");
        return vehicle;
    }

    /// <summary>
    /// Always returns four colliders in this fixed order, each on a new child of parent.
    /// </summary>
    static WheelCollider[] Wheels(GameObject parent) =>
        new[] { "FrontLeft", "FrontRight", "BackLeft", "BackRight" }
            .Select(n => New(n, true, parent).AddComponent<WheelCollider>()).ToArray();

    static GameObject Parking(string name, GameObject camera, GameObject levelCompletion, GameObject gameCompletion)
    {
        // The spot starts hidden. OnTriggerEnterf is a MonoBehaviour, so a SendMessage of
        // OnTriggerEnter reaches it.
        OnTriggerEnterf spot = New(name, false).AddComponent<OnTriggerEnterf>();
        spot.GamePlayCamera = camera;
        spot.LevelCompletion = levelCompletion;
        spot.GameCompletion = gameCompletion;
        return spot.gameObject;
    }
}
