/*
 * Plays the level-complete or time-up clip once through this object's AudioSource, which must be
 * present.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip LevelComplete;

    public AudioClip TimeUp;

    public void OnLevelComplete()
    {
        GetComponent<AudioSource>().PlayOneShot(LevelComplete);
    }

    public void OnTimeUp()
    {
        GetComponent<AudioSource>().PlayOneShot(TimeUp);
    }
}
