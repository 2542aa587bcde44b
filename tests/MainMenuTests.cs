using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
    public MainMenuTests()
    {
        PlayerPrefs.DeleteAll();
        PluginsInitialization.isPluginInitialized = false;
        PluginsInitialization.isRemoveAds = false;
        LevelNoPassing.SelectedLevel = 0;
    }

    [Fact]
    public void FirstLaunchStoresSoundAndTurnsTheMusicOn()
    {
        Scenes.Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.NotNull(GameObject.Find("SoundsOn"));
        Assert.True(Scenes.Find<AudioSource>("MainMenuCamera").enabled);
    }
}
