/*
 * Checks what a launch writes to the save file and what it reads back. GameTest gives every test
 * its own temporary save file. A first launch stops on the language choice with its defaults
 * saved. A later Launch resets the engine but keeps the file, and it must restore the menu
 * language, the touch setting, progress, play time and the best score.
 */
using System;
using UnityEngine;
using Xunit;

// Launches, and what is saved for the next one.
public class LaunchTests : GameTest
{
    [Fact]
    public void FirstLaunchWritesTheDefaultsAndStaysOnTheLanguageChoice()
    {
        Launch();
        Assert.Equal("LanguageSelect", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("touchScreenSettings"));
        Assert.Equal(0, PlayerPrefs.GetInt("AndroidTV"));
        Assert.Equal(1, PlayerPrefs.GetInt("gameOver"));
        Assert.False(PlayerPrefs.HasKey("gameLanguage"));
    }

    [Fact]
    public void OnATelevisionTouchControlsStartOff()
    {
        // A UI mode type of 4 makes the launch count as a television. GameTest's constructor
        // clears this variable, so the setting holds only for this test.
        Environment.SetEnvironmentVariable("ANDROID_UI_MODE_TYPE", "4");
        Launch();
        Assert.False(Game.touchSceenControls);
        Assert.Equal(0, PlayerPrefs.GetInt("touchScreenSettings"));
        Assert.Equal(1, PlayerPrefs.GetInt("AndroidTV"));
    }

    [Fact]
    public void ALaterLaunchLoadsTheSaveAndOpensTheMenuInItsLanguage()
    {
        ToMenu(2);
        Run("click MainMenu.HideTouchControls");
        Game.currentCoins = 12;
        Game.cavesFound[4] = true;
        Game.grailFound = true;
        Game.SaveProgress();
        Game.totalGameTime = 100;
        Game.SaveTime();
        Game.finalScore = 60;
        Game.SaveHighScore();

        Launch();
        Assert.Equal("MainMenu", Scene);
        Assert.Equal("Ein Furz für Melusina", Print("Baseline.Text.text"));
        Assert.False(Game.touchSceenControls);
        Assert.Equal(12, Game.currentCoins);
        Assert.True(Game.cavesFound[4]);
        Assert.True(Game.grailFound);
        // Play time was saved as 100 plus the time since the menu loaded. Reloading it therefore
        // gives somewhat more than 100, between 100.5 and 102.
        Assert.InRange(Game.totalGameTime, 100.5f, 102f);
        Assert.Equal(60, Game.bestScore);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
    }

    [Fact]
    public void OnlyABetterScoreReplacesTheBest()
    {
        ToMenu();
        Game.totalGameTime = 500;
        Game.finalScore = 60;
        Game.SaveHighScore();
        Game.totalGameTime = 900;
        Game.finalScore = 40;
        Game.SaveHighScore();
        // The second score is lower, so the best score and its time both keep the first save's
        // values.
        Assert.Equal(60, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal(500f, PlayerPrefs.GetFloat("bestScoreTime"));
    }

    [Fact]
    public void PlayTimeAddsTheLevelTimeLessThePauses()
    {
        ToMenu();
        Game.totalGameTime = 100;
        Game.levelPauseTime = 0.5f;
        float levelTime = Time.timeSinceLevelLoad;
        Game.SaveTime();
        // SaveTime writes the total plus the time since level load minus the pause time: 100 +
        // levelTime - 0.5, compared to three decimal places.
        Assert.Equal(100 + levelTime - 0.5f, PlayerPrefs.GetFloat("totalGameTime"), 3);
    }
}
