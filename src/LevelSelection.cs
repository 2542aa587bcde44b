/*
 * Sets up the gameplay scene for the level chosen in LevelNoPassing.SelectedLevel. Start finds the
 * controls, pause-screen and camera objects by name and calls OnClickNext to activate that level's
 * vehicle and parking goal. It then applies the steering mode saved under SelectedControl. Each
 * level pauses the game with its objective text shown, until OnClickOk closes the panel and
 * resumes time. Levels 7 to 10 reuse the first four vehicles, moved to the position marker, with
 * the same fixed-target index each vehicle has in levels 1 to 4.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    //The Vehicles List GameObjects
    public GameObject MixerTruck;

    public GameObject Lifter;

    public GameObject Backhoe;

    public GameObject DumperTruck;

    public GameObject Excavator;

    public GameObject StoneCutter;

    //ParkingGameobjects
    public GameObject BeginingPointParking;
    public GameObject MiddlePointParking;
    public GameObject EndPointParking;

    public string[] ObjectiveText;

    public Text ObjectiveTextReference;

    public GameObject ObjectiveScreen;

    public GameObject position;
   

    public static bool isOk;

    public GameObject GamePlayCamera;
    /// <summary>
    /// Camera controller on the object named MainCamera; OnClickNext sets its follow target, follow
    /// settings and fixed target.
    /// </summary>
    EVP.VehicleCameraController VCC;
    PauseScreen pauseScreen;
    UIhandler uihandler;



    SoundManager soundmanager;

    void Awake()
    {
    }

    void Start()
    {

        // Lookups go by exact object name, so ControlsManager, ScreenManager and MainCamera must
        // exist under these names when the scene starts.
        uihandler = GameObject.Find("ControlsManager").GetComponent<UIhandler>();
        pauseScreen = GameObject.Find("ScreenManager").GetComponent<PauseScreen>();


        Debug.Log("GamePlay Scene,LevelSelection,Start Method");

        VCC = GameObject.Find("MainCamera").GetComponent<EVP.VehicleCameraController>();

        // VCC must already be assigned here, since every level case writes to it.
        OnClickNext();
        ToggleImage.isForward = true;
        // Steering and Tilt both copy uihandler.steeringInput into the vehicle's steerInput, while
        // Buttons only switches the pause-screen layout; any other saved value changes nothing
        // here.
        if (PlayerPrefs.GetString("SelectedControl") == "Steering")
        {
            uihandler.VC.steerInput = uihandler.steeringInput;
            pauseScreen.OnClickSteering();
           
        }
        if (PlayerPrefs.GetString("SelectedControl") == "Buttons")
        {
            pauseScreen.OnClickButtonsLeftRight();
           
        }
        if (PlayerPrefs.GetString("SelectedControl") == "Tilt")
        {
            pauseScreen.OnClickTilt();
            uihandler.VC.steerInput = uihandler.steeringInput;
        }



    }
    /// <summary>
    /// Freezes time only when Timer2.seconds has run down to zero or below; otherwise it does
    /// nothing.
    /// </summary>
    public void OnTimeUp() {
        if (Timer2.seconds <= 0)
        {
            Debug.Log("in ABC");
            Time.timeScale = 0;
        }


    }

    void Update()
    {
        // While Tilt is the saved control, uihandler.SteerSelection(1) is called on every frame,
        // and the saved string is read again each frame.
        if (PlayerPrefs.GetString("SelectedControl") == "Tilt" )
        {
            uihandler.SteerSelection(1);

        }

    }
    public void OnClickOk(bool Ok)
    {
        // Closes the objective panel and sets timeScale back to 1, undoing the pause that each
        // level case applies.
        ObjectiveScreen.SetActive(false);
        Time.timeScale = 1;
    }
    public void OnClickNext()
    {
        // A value outside 1 to 10, such as 0 when no level was chosen, matches no case, so no
        // vehicle is activated and time is not paused here.
        switch (LevelNoPassing.SelectedLevel)
        {
            case 1:
                ObjectiveScreen.SetActive(true);
                // Level n reads ObjectiveText[n - 1], so the array needs ten entries to cover
                // every case.
                ObjectiveTextReference.text = ObjectiveText[0];
                // timeScale 0 holds the level still while the objective is read, until OnClickOk
                // restores it.
                Time.timeScale = 0;
                // Follow distance, height and view ratio are set per vehicle; levels 5, 6, 7, 8
                // and 10 leave whatever values the camera already holds.
                VCC.smoothFollowSettings.distance = 13;
                VCC.smoothFollowSettings.height = 11;
                VCC.smoothFollowSettings.viewHeightRatio = 0.4f;
                MixerTruck.SetActive(true);
                EndPointParking.SetActive(true);
                VCC.target = MixerTruck.transform;
                // The fixed-target index follows the vehicle: 0 mixer truck, 1 lifter, 2 backhoe,
                // 3 dumper truck, 4 excavator, 5 stone cutter, so FixedTargets.targets must be
                // ordered the same way.
                VCC.GetComponent<FixedTargets>().SetFixedTarget(0);
                break;

            case 2:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[1];
                Time.timeScale = 0;
                VCC.smoothFollowSettings.distance = 12;
                VCC.smoothFollowSettings.height = 12;
                VCC.smoothFollowSettings.viewHeightRatio = 0.17f;
                // Each case turns off the vehicle used by the level before it; for example, level
                // 2 hides the mixer truck from level 1.
                MixerTruck.SetActive(false);

                Lifter.SetActive(true);
                EndPointParking.SetActive(true);
                VCC.target = Lifter.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(1);
                break;

            case 3:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[2];
                Time.timeScale = 0;
                VCC.smoothFollowSettings.distance = 13;
                VCC.smoothFollowSettings.height = 11;
                VCC.smoothFollowSettings.viewHeightRatio = 0.7f;
                Lifter.SetActive(false);

                Backhoe.SetActive(true);
                // Parking goals by level: end point for 1, 2, 4, 9 and 10, beginning point for 3,
                // 5 and 6, middle point for 7 and 8.
                BeginingPointParking.SetActive(true);
                VCC.target = Backhoe.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(2);
                break;

            case 4:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[3];
                Time.timeScale = 0;
                VCC.smoothFollowSettings.distance = 12;
                VCC.smoothFollowSettings.height = 12;
                VCC.smoothFollowSettings.viewHeightRatio = 0.7f;
                Backhoe.SetActive(false);

                DumperTruck.SetActive(true);
                EndPointParking.SetActive(true);
                VCC.target = DumperTruck.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(3);
                break;

            case 5:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[4];
                Time.timeScale = 0;
                DumperTruck.SetActive(false);

                Excavator.SetActive(true);
                BeginingPointParking.SetActive(true);
                VCC.target = Excavator.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(4);
                break;

            case 6:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[5];
                Time.timeScale = 0;
                Excavator.SetActive(false);

                StoneCutter.SetActive(true);
                BeginingPointParking.SetActive(true);
                VCC.target = StoneCutter.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(5);
                break;

            case 7:



                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[6];
                Time.timeScale = 0;
                StoneCutter.SetActive(false);

                // The vehicle takes the marker's position and rotation before activation, so
                // levels 7 to 10 start from the marker rather than from the vehicle's placement in
                // the scene.
                MixerTruck.transform.position = position.transform.position;
                MixerTruck.transform.rotation = position.transform.rotation;
                MixerTruck.SetActive(true);
                MiddlePointParking.SetActive(true);
                VCC.target = MixerTruck.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(0);
                break;

            case 8:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[7];
                Time.timeScale = 0;
                MixerTruck.SetActive(false);

                Lifter.transform.position = position.transform.position;
                Lifter.transform.rotation = position.transform.rotation;
                Lifter.SetActive(true);
                MiddlePointParking.SetActive(true);
                VCC.target = Lifter.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(1);
                break;

            case 9:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[8];
                Time.timeScale = 0;
                VCC.smoothFollowSettings.distance = 13;
                VCC.smoothFollowSettings.height = 11;
                VCC.smoothFollowSettings.viewHeightRatio = 0.7f;
                Lifter.SetActive(false);

                Backhoe.transform.position = position.transform.position;
                Backhoe.transform.rotation = position.transform.rotation;
                Backhoe.SetActive(true);
                EndPointParking.SetActive(true);
                VCC.target = Backhoe.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(2);
                break;

            case 10:
                ObjectiveScreen.SetActive(true);
                ObjectiveTextReference.text = ObjectiveText[9];
                Time.timeScale = 0;
                Backhoe.SetActive(false);

                DumperTruck.transform.position = position.transform.position;
                DumperTruck.transform.rotation = position.transform.rotation;
                DumperTruck.SetActive(true);
                EndPointParking.SetActive(true);
                VCC.target = DumperTruck.transform;
                VCC.GetComponent<FixedTargets>().SetFixedTarget(3);
                break;

        }




    }

}
