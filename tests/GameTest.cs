using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts anew: no saved values, and the game's statics as on a first launch.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        PluginsInitialization.isPluginInitialized = false;
        PluginsInitialization.isRemoveAds = false;
        LevelNoPassing.SelectedLevel = 0;
        ConsoliAds.Instance = null;
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static T Find<T>(string name) => Scenes.Find<T>(name);

    /// <summary>The gameplay scene of a level, past the objective screen.</summary>
    protected static LevelSelection Drive(int level)
    {
        Scenes.Play(level);
        LevelSelection game = Find<LevelSelection>("LevelManager");
        game.OnClickOk(true);
        return game;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }
}
