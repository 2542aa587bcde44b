/*
 * Drives the main menu. Awake restores the saved sound setting and ad-removal flag. Button
 * handlers play a click, toggle sound, show the exit confirmation, quit, or load scene 1. The
 * Sound key holds 1 for on and 0 for off, and LevelNoPassing reads it to mute its own music.
 * Update hides the remove-ads button once RemovedAds is stored as 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuControls : MonoBehaviour
{
    public GameObject ExitScreen;
    public GameObject MainMenuScreen;


    public GameObject RemoveAdds;
    public GameObject SoundsOn;
    public GameObject MainMenuCamera;

    public AudioSource a_s;
    public AudioClip click;

    static Dictionary<string, int> cw;

    void Awake()
    {
        // First launch stores Sound as 1 and turns menu music on; a later launch applies the stored Sound.
        if (!PlayerPrefs.HasKey("Sound"))
        {

            SoundsOn.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);
            MainMenuCamera.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            SoundsOn.SetActive(PlayerPrefs.GetInt("Sound") == 1);
            MainMenuCamera.GetComponent<AudioSource>().enabled = PlayerPrefs.GetInt("Sound") == 1;
        }
        MainMenuScreen.SetActive(true);
        Debug.Log(PlayerPrefs.GetInt("Sound"));

        // Copies the saved purchase into the static PluginsInitialization.isRemoveAds flag.
        if (PlayerPrefs.GetInt("RemovedAds") == 1)
        {
            PluginsInitialization.isRemoveAds = true;
        }
    }

    void Update()
    {
        // Checked every frame, so the button disappears as soon as the flag is saved while the
        // menu is open.
        if (PlayerPrefs.GetInt("RemovedAds") == 1)
        {
            if (RemoveAdds.activeSelf)
            {
                RemoveAdds.SetActive(false);
            }

        }

    }

    void Start()
    {

        Debug.Log("MainMenu Scene,Start Method");
    }


    void ClickSound()
    {
        a_s.PlayOneShot(click);
    }
    public void OnClickSound()
    {
        // The visible state of SoundsOn serves as the toggle's current state, so it is read
        // instead of the saved key; each press writes the new value back to PlayerPrefs.
        if (SoundsOn.activeInHierarchy)
        {
            SoundsOn.SetActive(false);
            PlayerPrefs.SetInt("Sound", 0);
            MainMenuCamera.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            SoundsOn.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);
            MainMenuCamera.GetComponent<AudioSource>().enabled = true;

        }
    }
    public void OnExit()
    {
        ClickSound();
        Application.Quit();
    }

    public void OnPlay()
    {

        ClickSound();
        SceneManager.LoadScene(1);
    }

    public void OnExitScreen(string answer)
    {
        // Any answer other than exactly "Yes" returns to the main menu.
        if (answer == "Yes")
        {
            ClickSound();
            Application.Quit();
        }
        else
        {
            ClickSound();
            ExitScreen.SetActive(false);
            MainMenuScreen.SetActive(true);
        }


    }

    public void MainMenu_Buttons(string button)
    {
        // Restore plays no click, Play behaves like OnPlay, and MoreApps, RemoveAdds, RateUs and
        // FeedBack only play the click here.
        switch (button)
        {
            case "Restore":
                break;
            case "MoreApps":
                ClickSound();
                break;
            case "RemoveAdds":
                ClickSound();
                break;
            case "Exit":
          
                ClickSound();
            
                MainMenuScreen.SetActive(false);
                ExitScreen.SetActive(true);
               break;
            case "RateUs":
                
                ClickSound();
                break;

            case "FeedBack":
                ClickSound();
                break;

            case "Play":
                
                    ClickSound();
                    SceneManager.LoadScene(1);
                
                break;



        }
    }



}
