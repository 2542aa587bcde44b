/*
 * Runs the level-selection screen. On start it hides one lock overlay for each level counted in
 * the saved Unlock value. Each level button stores its 1-based number in the static SelectedLevel.
 * OnNext loads scene 2 only once a level has been picked, and that scene's LevelSelection reads
 * SelectedLevel to set up the chosen level. Menu music on the scene camera is muted when the saved
 * Sound value is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelNoPassing : MonoBehaviour
{
    public GameObject[] Lock;

    public Button[] LevelSelectionButtons;

    public GameObject LoadingScreen;

    public GameObject LevelSelectionScreen;

    public static int SelectedLevel;

    public AudioSource a_s;

    public AudioClip click;

    Color color;

    public GameObject LevelSelectionCamera;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            LevelSelectionCamera.GetComponent<AudioSource>().enabled = false;
        }
    }

    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("Unlock"));
        Time.timeScale = 1;
        // With Unlock at 3, overlays 0, 1 and 2 are hidden, so the first three levels show as
        // open.
        for (int i = 0; i < PlayerPrefs.GetInt("Unlock"); i++)
        {
            Lock[i].SetActive(false);

        }

        Debug.Log("LevelNoPassing Scene,Start Method");
    }

    void ClickSound()
    {
        a_s.PlayOneShot(click);
    }

    public void LevelNo(int No)
    {
        ClickSound();
        SelectedLevel = No;
        color.r = 0.4f;
        color.b = 0.8f;
        color.g = 0.5f;
        color.a = 10.0f;

        // Level numbers start at 1, so level 3 tints button index 2.
        ColorBlock cb = LevelSelectionButtons[SelectedLevel - 1].colors;
        cb.highlightedColor = color;
        LevelSelectionButtons[SelectedLevel - 1].colors = cb;
        Debug.Log("The Selected Level is " + SelectedLevel);
    }


    IEnumerator LateCall()
    {

        yield return new WaitForSeconds(1);
        LevelSelectionScreen.SetActive(true);

    }


    public void OnBack()
    {
        ClickSound();
        SceneManager.LoadScene(0);

    }

    public void OnNext()
    {
        ClickSound();
        if (SelectedLevel > 0)
        {
            LevelSelectionScreen.SetActive(false);
            SceneManager.LoadScene(2);
            StartCoroutine(LateCall());
        }
        else
        {
            return;
        }

    }
}
