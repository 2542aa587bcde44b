/*
 * Checks the main menu through full launches: the stored sound setting, the play, exit, rate and
 * more-apps buttons, and interstitial ads. Sound and ad removal are seeded in PlayerPrefs before
 * Scenes.Launch so that startup reads them. Ad behaviour is observed through
 * ConsoliAds.Instance.shownInterstitial, and quitting and URL opening are observed through
 * Application.quitAsked and Application.openedURL.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstLaunchStoresSoundAndTurnsTheMusicOn()
    {
        // No Sound key is set here, so this covers a first launch, where the menu must write 1.
        Scenes.Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Shown("SoundsOn"));
        Assert.True(Find<AudioSource>("MainMenuCamera").enabled);
    }

    [Fact]
    public void LaterLaunchKeepsTheStoredSoundAndAppliesIt()
    {
        PlayerPrefs.SetInt("Sound", 0);
        Scenes.Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(Shown("SoundsOn"));
        Assert.False(Find<AudioSource>("MainMenuCamera").enabled);

        // Relaunching in the same test shows that the stored value is read again at each launch,
        // not only on the first.
        PlayerPrefs.SetInt("Sound", 1);
        Scenes.Launch();
        Assert.True(Shown("SoundsOn"));
        Assert.True(Find<AudioSource>("MainMenuCamera").enabled);
    }

    [Fact]
    public void SoundToggleStoresTheChoiceAndLevelSelectionMusicFollowsIt()
    {
        Scenes.Launch();
        MainMenuControls menu = Find<MainMenuControls>("MainMenu");
        // Each click flips the stored value and the camera's AudioSource together: 1 becomes 0,
        // then 0 becomes 1.
        menu.OnClickSound();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(Find<AudioSource>("MainMenuCamera").enabled);
        menu.OnClickSound();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Find<AudioSource>("MainMenuCamera").enabled);

        // A third click leaves sound off before Play, so the level selection camera must start
        // muted because of the stored choice.
        menu.OnClickSound();
        menu.OnPlay();
        Engine.Frame();
        Assert.False(Find<AudioSource>("LevelSelectionCamera").enabled);
    }

    [Fact]
    public void PlayLoadsLevelSelectionWithAClick()
    {
        Scenes.Launch();
        MainMenuControls menu = Find<MainMenuControls>("MainMenu");
        menu.MainMenu_Buttons("Play");
        // The click clip is checked before the frame that performs the scene load.
        Assert.Equal("click", menu.a_s.lastPlayed.name);
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("LevelSelectionScreen"));
    }

    [Fact]
    public void ExitAsksAndOnlyYesQuits()
    {
        Scenes.Launch();
        MainMenuControls menu = Find<MainMenuControls>("MainMenu");
        menu.MainMenu_Buttons("Exit");
        Assert.True(Shown("ExitScreen"));
        Assert.False(Shown("MainMenuScreen"));
        // No must restore the main menu screen without asking to quit.
        menu.OnExitScreen("No");
        Assert.False(Shown("ExitScreen"));
        Assert.True(Shown("MainMenuScreen"));
        Assert.False(Application.quitAsked);
        menu.OnExitScreen("Yes");
        Assert.True(Application.quitAsked);

        // The flag is cleared so that OnExit's own quit request can be seen.
        Application.quitAsked = false;
        menu.OnExit();
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void InterstitialShowsEachTimeTheAdObjectIsEnabledOnceThePluginsAreUp()
    {
        Scenes.Launch();
        Assert.True(PluginsInitialization.isPluginInitialized);
        GameObject ad = GameObject.Find("Interstitial");
        // Two passes show that the ad is shown on every re-enable, not only the first. Resetting
        // to -1 each pass means the 1 can only come from that pass's enable.
        for (int i = 0; i < 2; i++)
        {
            ConsoliAds.Instance.shownInterstitial = -1;
            ad.SetActive(false);
            ad.SetActive(true);
            Assert.Equal(1, ConsoliAds.Instance.shownInterstitial);
        }
    }

    [Fact]
    public void RemovedAdsHidesTheButtonAndShowsNoAd()
    {
        // Set before launch so that PluginsInitialization reads it at startup.
        PlayerPrefs.SetInt("RemovedAds", 1);
        Scenes.Launch();
        Assert.True(PluginsInitialization.isRemoveAds);
        Assert.False(Shown("RemoveAds"));
        GameObject ad = GameObject.Find("Interstitial");
        ad.SetActive(false);
        ad.SetActive(true);
        // Nothing resets the value here, and it must still be -1 after the re-enable.
        Assert.Equal(-1, ConsoliAds.Instance.shownInterstitial);
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheSdkLinks()
    {
        Scenes.Launch();
        GameUtils links = Find<GameUtils>("GameUtils");
        links.RateUs();
        // The opened URLs are compared with the SDK's own fields rather than with fixed strings.
        Assert.Equal(ConsoliAds.Instance.rateUsURL, Application.openedURL);
        links.MoreApps();
        Assert.Equal(ConsoliAds.Instance.moreFunURL, Application.openedURL);
    }
}
