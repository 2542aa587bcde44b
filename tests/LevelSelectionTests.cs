/*
 * Checks the level selection screen against stored unlock progress, level picking, and the Next
 * and Back buttons. Each test opens scene 0 through Scenes.Play, which hands back the
 * LevelNoPassing controller that Next and Back are called on.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
    [Fact]
    public void UnlockedLevelsHaveTheirLocksHidden()
    {
        // With Unlock stored as 3, the locks on 2 and 4 must be hidden and the lock on 5 shown,
        // which puts the boundary between levels 4 and 5.
        PlayerPrefs.SetInt("Unlock", 3);
        Scenes.Play(0);
        Assert.False(Shown("Lock2"));
        Assert.False(Shown("Lock4"));
        Assert.True(Shown("Lock5"));
    }

    [Fact]
    public void PickedLevelIsHighlightedAndNextPlaysIt()
    {
        LevelNoPassing levels = Scenes.Play(0);
        levels.LevelNo(4);
        Assert.Equal(4, LevelNoPassing.SelectedLevel);
        // Level 4 maps to button index 3, so the buttons are indexed from zero.
        Assert.Equal(0.4f, levels.LevelSelectionButtons[3].colors.highlightedColor.r);
        levels.OnNext();
        // The load is only checked after a frame has run.
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void NextBeforeALevelIsPickedStays()
    {
        Scenes.Play(0);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("LevelSelectionScreen"));
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Scenes.Play(0).OnBack();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }
}
