using UnityEngine;

public class Timer2 : MonoBehaviour
{
    public static float seconds;

    public float StartSeconds = 120;

    public PauseScreen pauseScreen;

    public LevelSelection levelSelection;

    bool timeUp;

    void Start()
    {
        seconds = StartSeconds;
    }

    void Update()
    {
        // Counts game time, so it stands still while paused; time up is reported once.
        if (timeUp)
        {
            return;
        }
        seconds -= Time.deltaTime;
        if (seconds <= 0)
        {
            timeUp = true;
            pauseScreen.OnTimeUp();
            levelSelection.OnTimeUp();
        }
    }
}
