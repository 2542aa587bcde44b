using UnityEngine;

public class PluginsInitialization : MonoBehaviour
{
    public static bool isPluginInitialized;

    // Set only from the saved purchase (PlayerPrefs RemovedAds), by MainMenuControls.
    public static bool isRemoveAds;

    void Start()
    {
        // The ad SDK's object sets its instance in Awake, which runs before any Start.
        if (ConsoliAds.Instance != null)
        {
            isPluginInitialized = true;
        }
    }
}
