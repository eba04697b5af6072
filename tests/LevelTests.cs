/*
 * Exercises the level rules of LevelManager and GameManager in a new game. It covers health and
 * hearts, coins and lives, hits and invincibility, death and respawn, game over, speech and sign
 * texts in the chosen language, the collectible letters, the time of day, and the way into and out
 * of bonus caves. The helpers fetch the scene's LevelManager and PlayerController, and Hearts
 * joins the three heart sprites' printed names so one assertion checks the whole row.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level rules and the bonus caves.
public class LevelTests : GameTest
{
    static LevelManager Level { get { return Object.FindObjectOfType<LevelManager>(); } }
    static PlayerController Player { get { return Get<PlayerController>("Player"); } }
    string Hearts() { return Print("Heart1.Image.sprite") + " " + Print("Heart2.Image.sprite") + " " + Print("Heart3.Image.sprite"); }

    [Fact]
    public void HeartsShowTheHealth()
    {
        NewGame();
        Assert.Equal("HeartFull HeartFull HeartFull", Hearts());
        // Health starts at 3. Each -1 empties one heart from the right, +5 is capped at 3, and -4
        // stops at 0 rather than going negative.
        Run("click LevelManager.AddHealth -1");
        Assert.Equal("HeartFull HeartFull HeartEmpty", Hearts());
        Run("click LevelManager.AddHealth -1");
        Assert.Equal("HeartFull HeartEmpty HeartEmpty", Hearts());
        Run("click LevelManager.AddHealth 5");
        Assert.Equal(3, Level.currentHealth);
        Run("click LevelManager.AddHealth -4");
        Assert.Equal(0, Level.currentHealth);
        Assert.Equal("HeartEmpty HeartEmpty HeartEmpty", Hearts());
    }

    [Fact]
    public void AHundredCoinsMakeALifeAndLivesStopAt999()
    {
        NewGame();
        // After 99 coins the counter shows 99. The hundredth coin wraps it to 0 and adds a life
        // (x5 to x6), while totalCoins keeps the full 100.
        for (int i = 0; i < 99; i++) Run("click LevelManager.AddCoins");
        Assert.Equal("99", Print("CoinText.Text.text"));
        Run("click LevelManager.AddCoins");
        Assert.Equal("0", Print("CoinText.Text.text"));
        Assert.Equal("x6", Print("LivesText.Text.text"));
        Assert.Equal(100, Game.totalCoins);
        // The lives text pops to scale 1.5 and is back to 1 within 0.3 s.
        Assert.Equal(1.5f, Engine.FindAny("LivesText").transform.localScale.x);
        Run("wait 0.3");
        Assert.Equal(1f, Engine.FindAny("LivesText").transform.localScale.x);

        // At 999 lives, another life is refused.
        Level.currentLives = 999;
        Run("click LevelManager.AddLives 1");
        Assert.Equal(999, Level.currentLives);
    }

    [Fact]
    public void AHitKnocksThePlayerBackAndHitsWhileInvincibleDoNothing()
    {
        NewGame();
        // A hit costs one health, plays the hurt sound, makes the player invincible and, with -1,
        // gives a negative x velocity. A second hit during invincibility is ignored. After 1.1 s
        // invincibility is over, the sprite is opaque again and hits land again.
        Run("click LevelManager.HurtPlayer -1");
        Assert.Equal(2, Level.currentHealth);
        Assert.True(Player.invincible);
        Assert.True(Get<AudioSource>("HurtSound").isPlaying);
        Assert.True(Player.myRigidBody.velocity.x < 0);
        Run("click LevelManager.HurtPlayer -1");
        Assert.Equal(2, Level.currentHealth);
        Run("wait 1.1");
        Assert.False(Player.invincible);
        Assert.Equal(1f, Player.playerSprite.color.a);
        Run("click LevelManager.HurtPlayer -1");
        Assert.Equal(1, Level.currentHealth);
    }

    [Fact]
    public void DeathTakesALifeAndRespawnsThePlayerWithTheObjectsReset()
    {
        NewGame();
        Transform zombie = Engine.FindAny("Zombie").transform;
        Vector3 start = Player.transform.position;
        // The zombie and the player are moved away so the test can see the respawn put both back:
        // the player to its start and the zombie to x 7.
        zombie.position = new Vector3(30f, 5f, 0f);
        Player.transform.position = new Vector3(50f, 0f, 0f);
        // Health is dropped to 1 so the hit is fatal. A dead sprite spawns at once, then a life is
        // taken (x5 to x4) and both the player and the night music stop.
        Run("click LevelManager.AddHealth -2", "click LevelManager.HurtPlayer -1");
        Assert.NotNull(Engine.FindAny("SigiDead(Clone)"));
        Assert.True(Player.isRespawning);
        Run("wait 0.05");
        Assert.Equal("x4", Print("LivesText.Text.text"));
        Assert.False(Player.gameObject.activeSelf);
        Assert.False(Get<AudioSource>("MusicNight").isPlaying);

        // The respawn runs on a timetable. After 2 s the player is back with full hearts. 0.5 s
        // later the thunder shows. After another 0.5 s the player can move again and is
        // invincible, with the music playing. The invincibility is gone one second later.
        Run("wait 2");
        Assert.True(Player.gameObject.activeSelf);
        Assert.Equal(start, Player.transform.position);
        Assert.Equal(new Vector3(7f, 0f, 0f), zombie.position);
        Assert.Equal("HeartFull HeartFull HeartFull", Hearts());
        Run("wait 0.5");
        Assert.True(Player.thunder.activeSelf);
        Assert.Contains("Thunder", Player.myAnimator.triggers);
        Run("wait 0.5");
        Assert.True(Player.canMove);
        Assert.False(Player.isRespawning);
        Assert.True(Player.invincible);
        Assert.True(Get<AudioSource>("MusicNight").isPlaying);
        Run("wait 1");
        Assert.False(Player.invincible);
    }

    [Fact]
    public void SometimesARespawnLineIsSaidInTheGamesLanguage()
    {
        NewGame(2);
        // Plenty of lives allow up to 20 deaths. Each one waits 4.2 s, and the loop stops at the
        // first non-empty speech line, since a line is said only sometimes.
        Level.currentLives = 99;
        string said = "";
        for (int i = 0; i < 20 && said == ""; i++)
        {
            Run("click LevelManager.AddHealth -3", "wait 4.2");
            said = Print("SpeechText.Text.text");
        }
        // respawnTexts is private, so it is read by reflection. The test takes entries 40 to 59 as
        // language 2's lines, 20 per language.
        string[] lines = (string[])typeof(LevelManager).GetField("respawnTexts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Level);
        Assert.Contains(said, lines.Skip(40).Take(20));
    }

    [Fact]
    public void TheLastLifeEndsInGameOver()
    {
        NewGame();
        // With one life left, a fatal hit slows time to 0.3, plays the jingle and hides the
        // player. GameOver is loaded 0.6 s later.
        Level.currentLives = 1;
        Run("click LevelManager.AddHealth -3", "wait 0.05");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Get<AudioSource>("GameOverJingle").isPlaying);
        Assert.False(Player.gameObject.activeSelf);
        Run("wait 0.6");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void SpeechSignAndPouletTextsAreInTheLanguageAndGoAway()
    {
        NewGame(1);
        // Language 1 gives French texts. The speech line stays for at least 2.4 s and is empty by
        // 2.7 s, and by then the speech trigger is destroyed.
        Assert.Equal("Sign (fr)", Print("SignTextField.Text.text"));
        Run("trigger SpeechTrigger Player");
        Assert.Equal("Speech (fr)", Print("SpeechText.Text.text"));
        Run("wait 2.4");
        Assert.Equal("Speech (fr)", Print("SpeechText.Text.text"));
        Run("wait 0.3");
        Assert.Equal("", Print("SpeechText.Text.text"));
        Assert.Null(Engine.FindAny("SpeechTrigger"));

        Run("click LevelManager.SetPouletText");
        Assert.Equal("Maman dit toujours, ne jette pas ton poulet!", Print("SpeechText.Text.text"));
        Assert.True(Game.pouletTextDisplayed);
    }

    [Fact]
    public void FourSigiLettersFlyToTheHudAndGiveTheBonusLives()
    {
        NewGame();
        // The first three letters fly to the HUD within 1 s. Sigi0 gets that letter's sprite,
        // while Sigi3 stays null. The fourth letter sets allSigisFound and plays its sound. Three
        // seconds later the lives go from x5 to x8 and the Sigi3 slot is hidden.
        for (int i = 0; i < 3; i++) Run("trigger SigiLetter" + i + " Player");
        Run("wait 1");
        Assert.Null(Engine.FindAny("SigiLetter0"));
        Assert.Equal("SigiLetter0", Print("Sigi0.Image.sprite"));
        Assert.Equal("null", Print("Sigi3.Image.sprite"));
        Assert.False(Game.allSigisFound);
        Run("trigger SigiLetter3 Player", "wait 0.5");
        Assert.True(Game.allSigisFound);
        Assert.True(Get<AudioSource>("Collected4SigisSound").isPlaying);
        Run("wait 3");
        Assert.Equal("x8", Print("LivesText.Text.text"));
        Assert.Equal("False", Print("Sigi3.GameObject.activeSelf"));
    }

    [Fact]
    public void DayTimePicksTheSpriteAndTheMusic()
    {
        NewGame();
        // The first level runs at dayTime 2 with the night sprite and music. Setting dayTime to 0
        // before loading Level3 gives dawn, and in LevelXBonus the dawn music is left at volume 0.
        Assert.Equal(2, Game.dayTime);
        Assert.Equal("Night", Print("DaytimeSprite.SpriteRenderer.sprite"));
        Assert.True(Get<AudioSource>("MusicNight").isPlaying);
        Game.dayTime = 0;
        Run("click GameManager.LoadSceneByName Level3", "wait 1");
        Assert.Equal("Dawn", Print("DaytimeSprite.SpriteRenderer.sprite"));
        Assert.True(Get<AudioSource>("MusicDawn").isPlaying);
        Run("click GameManager.LoadSceneByName LevelXBonus", "wait 1");
        Assert.Equal(0f, Get<AudioSource>("MusicDawn").volume);
    }

    [Fact]
    public void ABonusCaveTakesTheCountersAndLeadsBackToTheExitWithDealtObjectsGone()
    {
        NewGame();
        // One coin, one hit and a stomped zombie come before the cave, and the zombie's holder
        // goes into objectsToKill. The coin and the empty third heart carry into Level0Bonus.
        Run("click LevelManager.AddCoins", "click LevelManager.HurtPlayer -1", "trigger StompBox Zombie", "wait 0.1");
        Assert.Equal(new[] { "ZombieHolder" }, Object.FindObjectOfType<ObjectsTrackingController>().objectsToKill);
        Run("click GameManager.EnterBonusLevel", "wait 1");
        Assert.Equal("Level0Bonus", Scene);
        Assert.Equal("1", Print("CoinText.Text.text"));
        Assert.Equal("HeartEmpty", Print("Heart3.Image.sprite"));
        // A coin earned in the cave carries back. The return puts the player and camera at x 42,
        // leaves the zombie holder and the cave entrance gone, and keeps a single tracking
        // controller.
        Run("click LevelManager.AddCoins", "click GameManager.ExitBonusLevel", "wait 1");
        Assert.Equal("Level0", Scene);
        Assert.Equal("2", Print("CoinText.Text.text"));
        Assert.True(Game.caveFoundInCurrentLevel);
        Assert.Equal(new Vector3(42f, 0f, 0f), Player.transform.position);
        Assert.Equal(42f, Engine.FindAny("Main Camera").transform.position.x, 0);
        Assert.Null(Engine.FindAny("ZombieHolder"));
        Assert.Null(Engine.FindAny("BonusLevelEnter"));
        Assert.Single(Object.FindObjectsOfType<ObjectsTrackingController>());
    }

    [Fact]
    public void TheXCaveLeadsBackToTheLevel19Cave()
    {
        NewGame();
        // Level19's cave leads on to LevelXBonus. Leaving that goes back to Level19Bonus with
        // fromBonusLevelX set, and only then does ExitBonusLevel return to Level19.
        Run("click GameManager.LoadSceneByName Level19", "wait 1", "click GameManager.EnterBonusLevel", "wait 1");
        Assert.Equal("Level19Bonus", Scene);
        Run("click GameManager.EnterBonusLevelX", "wait 1");
        Assert.Equal("LevelXBonus", Scene);
        Run("click GameManager.ExitBonusLevelX", "wait 1");
        Assert.Equal("Level19Bonus", Scene);
        Assert.True(Game.fromBonusLevelX);
        Run("click GameManager.ExitBonusLevel", "wait 1");
        Assert.Equal("Level19", Scene);
    }

    [Fact]
    public void TouchControlsAreSwitchedOnInALevel()
    {
        NewGame();
        // Inside a level the touch controls are switched on and the gameOver flag reads false.
        Assert.True(Get<InControl.TouchManager>("TouchManager").controlsEnabled);
        Assert.False(Game.gameOver);
    }
}
