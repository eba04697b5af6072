/*
 * Tests for the GameOver and GameWon screens, and for the share links built from the score. Each
 * test starts a new game, sets up `Game` fields, loads the screen, and checks its text, the saved
 * `PlayerPrefs` and the back button. The back button ignores clicks for about the first second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game-over and game-won screens, and sharing the score.
public class ScreenTests : GameTest
{
    [Fact]
    public void GameOverSavesTheRunAsOverAndGoesBackOnlyAfterASecond()
    {
        // Language 3 selects the tip and button texts checked below. Time scale is expected at 1.1
        // on this screen.
        NewGame(3);
        Run("click GameManager.LoadSceneByName GameOver", "wait 0.45");
        Assert.Equal("GameOver", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("gameOver"));
        Assert.Equal("Net genuch Liewen?\nSammel der méi an deenen éischten Levelen.", Get<UnityEngine.UI.Text>("TipText").text);
        Assert.Equal("Haaptmenü", Print("MainMenuButtonText.Text.text"));
        Assert.Equal(1.1f, Time.timeScale);
        // A click at 0.45 s is ignored and the scene stays on GameOver. The click after a further
        // second returns to the menu, with Continue hidden because the run is marked over.
        Run("click GameOver.BackToMainMenu", "wait 0.5");
        Assert.Equal("GameOver", Scene);
        Assert.Null(Object.FindObjectOfType<ObjectsTrackingController>());
        Run("wait 0.5", "click GameOver.BackToMainMenu", "wait 1");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal("False", Print("ContinueGameButton.GameObject.activeSelf"));
    }

    [Fact]
    public void GameWonShowsTheTimeAndTheScoreSavesABetterBestAndGoesBack()
    {
        NewGame(1);
        // Ten of the 21 levels are marked with both sigi and cave found. Together with the grail
        // and the apple, this scores 46%.
        for (int i = 0; i < 21; i++) Game.sigiFoundInLevels[i] = Game.cavesFound[i] = i < 10;
        Game.grailFound = Game.appleEaten = true;
        Game.totalGameTime = 3725.8f;
        Game.bestScore = 30;
        Game.levelPauseTime = 0;
        Run("click GameManager.LoadSceneByName GameWon", "wait 0.45");
        Assert.Equal("GameWon", Scene);
        Assert.Equal("Bravo, ton score final est de", Print("ScoreText.Text.text"));
        // 3725.8 s shows as 01:02:05: 3600 s is one hour, 120 s two minutes, and 5 s remain.
        Assert.Equal("Temps joué   01:02:05", Print("TimeText.Text.text"));
        Assert.Equal("46%", Print("PercentText.Text.text"));
        Assert.Equal(46, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("gameOver"));
        Run("wait 1", "click GameWon.BackToMainMenu", "wait 1");
        Assert.Equal("MainMenu", Scene);

        // On a second visit with a best of 100, the score is recomputed as 46 and the stored best
        // stays 100.
        Game.finalScore = 0;
        Game.bestScore = 100;
        Run("click GameManager.LoadSceneByName GameWon", "wait 0.5");
        Assert.Equal(100, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal(46, Game.finalScore);
    }

    [Fact]
    public void BothSharesCarryTheScore()
    {
        NewGame();
        for (int i = 0; i < 21; i++) Game.sigiFoundInLevels[i] = true;
        Run("click GameManager.LoadSceneByName GameWon", "wait 0.5");
        // The two shares are read from the log's `Open URL:` lines. With all 21 sigi found, both
        // links carry the value 44.
        string[] opened = Run("click GameWon.ShareScoreOnTwitter", "click GameWon.ShareScoreOnFacebook")
            .Split('\n').Where(l => l.StartsWith("Open URL: ")).ToArray();
        Assert.Equal(2, opened.Length);
        Assert.StartsWith("Open URL: http://twitter.com/intent/tweet?text=", opened[0]);
        Assert.Contains("+better+than%3A+44%0Ahttps%3A%2F%2F", opened[0]);
        Assert.StartsWith("Open URL: https://www.facebook.com/dialog/feed?", opened[1]);
        Assert.Contains(" better than: 44%&description=", opened[1]);
    }
}
