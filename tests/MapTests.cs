/*
 * Tests for the level-select map and for finishing a level. Each test sets progress fields on
 * `Game`, opens the LevelSelect scene, and drives input through `Run` scripts. It then checks the
 * marker position, the scene that starts, and the values written to `PlayerPrefs`. The marker's x
 * position is twice the level index in every case here: level 3 is at 6, level 20 at 40 and level
 * 1 at 2. `ToMap` must run before any marker checks, because it fixes the starting level and the
 * set of reachable levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level-select map, and the end of a level that leads back to it.
public class MapTests : GameTest
{
    /// <summary>
    /// Opens the map with the marker on `lastPlayed` and with levels 0 through `unlockedUpTo`
    /// unlocked. Earlier entries are never cleared, so only the upper bound is set here.
    /// </summary>
    void ToMap(int lastPlayed, int unlockedUpTo)
    {
        ToMenu();
        Game.lastPlayedLevel = lastPlayed;
        // The bound is inclusive, so `ToMap(3, 4)` unlocks levels 0, 1, 2, 3 and 4.
        for (int i = 0; i <= unlockedUpTo; i++) Game.unlockedLevels[i] = true;
        Run("click GameManager.LoadSceneByName LevelSelect", "wait 0.5");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void TheMarkerStartsOnTheLastLevelStepsOnceAndMovesOnlyOntoUnlockedLevels()
    {
        ToMap(3, 4);
        Assert.Equal(6f, MarkerX);
        Run("wait 2");
        // After two seconds the marker has stepped once, from level 3 (x 6) to the next unlocked
        // level 4 (x 8), and it goes no further.
        Assert.Equal(8f, MarkerX, 1);
        Run("press RightArrow", "wait 1");
        // Level 5 is locked, so a right press leaves the marker at 8.
        Assert.Equal(8f, MarkerX, 1);
        Run("press DPadLeft", "wait 2");
        Assert.Equal(6f, MarkerX, 1);
        Run("press RightArrow", "wait 2");
        Assert.Equal(8f, MarkerX, 1);
        // Holding the action button for 0.6 s starts the level under the marker, which is level 4
        // at x 8.
        Run("hold Action1", "wait 0.6");
        Assert.Equal("Level4", Scene);
    }

    [Fact]
    public void OnTheLastLevelTheMarkerStaysPutAndCanStepBack()
    {
        ToMap(20, 20);
        Run("wait 2");
        // On level 20 there is nothing ahead, so the marker stays at x 40 and only a left press
        // moves it, to 38.
        Assert.Equal(40f, MarkerX, 1);
        Run("press LeftArrow", "wait 2");
        Assert.Equal(38f, MarkerX, 1);
    }

    [Fact]
    public void JumpStartsTheLevelUnderTheMarkerWhenNothingIsUnlockedAhead()
    {
        ToMap(0, 0);
        // The 1.2 s wait comes before the jump, so the map is already in place when Space is held.
        Run("wait 1.2", "hold Space", "wait 0.6");
        Assert.Equal("Level0", Scene);
    }

    [Fact]
    public void TheTunnelShowsPastPositionFourteenAndTheMapShowsCoinsAndLives()
    {
        ToMenu();
        Game.currentCoins = 17;
        Game.currentLives = 4;
        Game.lastPlayedLevel = 15;
        Run("click GameManager.LoadSceneByName LevelSelect", "wait 0.6");
        // `lastPlayedLevel` 15 is past 14, so the tunnel shows. The second load, with level 2,
        // expects it to be hidden.
        Assert.Equal("True", Print("Tunnel.GameObject.activeSelf"));
        Assert.Equal("17", Print("MapCoins.Text.text"));
        Assert.Equal("x4", Print("MapLives.Text.text"));
        Assert.Equal("False", Print("BackgroundPlanes.GameObject.activeSelf"));
        Assert.Equal("False", Print("SigiHolder.GameObject.activeSelf"));

        Game.lastPlayedLevel = 2;
        Run("click GameManager.LoadSceneByName LevelSelect", "wait 0.6");
        Assert.Equal("False", Print("Tunnel.GameObject.activeSelf"));
    }

    [Fact]
    public void TheEndOfALevelStoresProgressUnlocksTheNextAndTheMapStepsOntoIt()
    {
        NewGame();
        // Three single coins, plus two lives on top of the five a new game gives, are stored below
        // as 3 coins and 7 lives.
        Run("click LevelManager.AddCoins", "click LevelManager.AddCoins", "click LevelManager.AddCoins", "click LevelManager.AddLives 2");
        for (int i = 0; i < 4; i++) Run("trigger SigiLetter" + i + " Player");
        Run("wait 1", "click GameManager.EnterBonusLevel", "wait 1", "click GameManager.ExitBonusLevel", "wait 1");
        Run("wait 5", "click LevelEnd.EndLevel");

        Assert.Equal(3, PlayerPrefs.GetInt("currentCoins"));
        Assert.Equal(7, PlayerPrefs.GetInt("currentLives"));
        Assert.Equal(0, PlayerPrefs.GetInt("lastPlayedLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels1"));
        Assert.Equal(1, PlayerPrefs.GetInt("sigiFoundInLevels0"));
        Assert.Equal(1, PlayerPrefs.GetInt("cavesFound0"));
        // The waits before `EndLevel` add up to 1 + 1 + 1 + 5 = 8 s, so the stored game time is
        // checked against 7 to 9 s.
        Assert.InRange(PlayerPrefs.GetFloat("totalGameTime"), 7f, 9f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));

        Run("wait 0.5");
        Assert.Equal("LevelSelect", Scene);
        Assert.Equal("3", Print("MapCoins.Text.text"));
        Assert.Equal("x7", Print("MapLives.Text.text"));
        Run("wait 2");
        // The map opens with the marker on level 0, then steps to the newly unlocked level 1, at x
        // 2.
        Assert.Equal(2f, MarkerX, 1);
        Run("hold Space", "wait 0.6");
        Assert.Equal("Level1", Scene);
        // Once the next level has started, the tracking controller's kill list is empty again.
        Assert.Empty(Object.FindObjectsOfType<ObjectsTrackingController>().Single().objectsToKill);
    }

    [Fact]
    public void TheLastLevelEndsInTheGameWonScreen()
    {
        NewGame();
        // Ending level 20 leads to the GameWon scene instead of the map, and level 20 stays
        // recorded as the last one played.
        Run("click GameManager.LoadSceneByName Level20", "wait 1", "click LevelEnd.EndLevel", "wait 0.5");
        Assert.Equal("GameWon", Scene);
        Assert.Equal(20, Game.lastPlayedLevel);
    }
}
