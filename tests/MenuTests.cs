/*
 * Tests for the main menu and for the fade that runs on every scene change. They cover the chosen
 * language, when Continue is offered, the half second at the start in which clicks are ignored,
 * and the drifting clouds. They also cover the new-game reset, the settings panel and its pages,
 * the touch-control setting, changing language, quitting, and the pixelated fade in and out.
 * Several tests call `quit` and then `Launch` to check that state survives a restart through
 * `PlayerPrefs`.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The main menu and the fades between scenes.
public class MenuTests : GameTest
{
    [Fact]
    public void TheMenuSpeaksTheChosenLanguage()
    {
        // Language index 1 is the French one: every menu label is checked against its French text.
        ToMenu(1);
        Assert.Equal("Un pet pour Mélusina", Print("Baseline.Text.text"));
        Assert.Equal("Nouveau jeu", Print("NewGameButtonText.Text.text"));
        Assert.Equal("Commandes", Print("ControlsButtonText.Text.text"));
        Assert.Equal("Aide", Print("HintsButtonText.Text.text"));
        Assert.Equal("Langue", Print("LanguageButtonText.Text.text"));
        Assert.Equal("Cacher contrôles tactiles", Print("HideTouchControlsButtonText.Text.text"));
        Assert.Contains("Musique", Print("Credits.Text.text"));
    }

    [Fact]
    public void ContinueIsOfferedOnlyWhileAGameRunsAndLeadsToTheMap()
    {
        ToMenu();
        Assert.Equal("False", Print("ContinueGameButton.GameObject.activeSelf"));
        // The menu is left by quitting mid-game, so `gameOver` stays 0 and the relaunched menu
        // offers Continue.
        Run("click MainMenu.NewGame", "wait 1", "quit");
        Assert.Equal(0, PlayerPrefs.GetInt("gameOver"));

        Launch();
        Run("wait 1");
        Assert.Equal("True", Print("ContinueGameButton.GameObject.activeSelf"));
        Assert.Equal("Continue", Print("ContinueGameButtonText.Text.text"));
        // When Continue is shown, it is also the button that starts selected.
        Assert.Equal("ContinueGameButton", EventSystem.current.currentSelectedGameObject.name);
        Run("click MainMenu.Continue", "wait 1");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void ClicksAreIgnoredForTheFirstHalfSecond()
    {
        Launch();
        // At 0.45 s into the menu, clicks are still ignored, so the first `NewGame` stays on the
        // menu. The same click one second later starts Level0.
        Run("click GameManager.SaveLanguageSetting 0", "click GameManager.LoadSceneByName MainMenu", "wait 0.45");
        Assert.Equal("MainMenu", Scene);
        Run("click MainMenu.NewGame", "wait 1");
        Assert.Equal("MainMenu", Scene);
        Run("click MainMenu.NewGame", "wait 1");
        Assert.Equal("Level0", Scene);
    }

    [Fact]
    public void CloudsDriftLeftAndWrapAtMinusFifteen()
    {
        ToMenu();
        Transform clouds = Engine.FindAny("Clouds").transform;
        float x = clouds.position.x;
        Run("wait 1");
        // Over the one-second wait the clouds are expected to move left by 0.4 × 1.1 = 0.44 units,
        // to two decimal places.
        Assert.Equal(x - 0.4f * 1.1f, clouds.position.x, 2);
        clouds.position = new Vector3(-14.999f, 3f, 0f);
        Run("wait 0.1");
        // Once the clouds pass -15, they wrap to just inside +15.
        Assert.InRange(clouds.position.x, 14.9f, 15f);
    }

    [Fact]
    public void NewGameResetsTheDataAndStartsTheFirstLevel()
    {
        ToMenu();
        Game.currentCoins = 50;
        Game.currentLives = 1;
        Game.unlockedLevels[5] = true;
        Game.grailFound = true;
        Game.totalGameTime = 77;
        Game.lastPlayedLevel = 20;
        Run("click MainMenu.NewGame");
        // `NewGame` resets the data at once, before the scene change: 5 lives, 0 coins, all levels
        // relocked, no artefacts and zero play time.
        Assert.Equal(5, Game.currentLives);
        Assert.Equal(0, Game.currentCoins);
        Assert.False(Game.unlockedLevels[5]);
        Assert.False(Game.grailFound);
        Assert.Equal(0, Game.totalGameTime);
        Run("wait 1");
        Assert.Equal("Level0", Scene);
        Assert.Equal("x5", Print("LivesText.Text.text"));

        // Continue then opens the map on the first level, and no locked level can be reached.
        Run("quit");
        Launch();
        // After the reset, Continue opens the map on level 0. Left and right presses cannot move
        // the marker, because no other level is unlocked, so it stays at x 0.
        Run("wait 1", "click MainMenu.Continue", "wait 3", "press LeftArrow", "wait 2", "press RightArrow", "wait 2");
        Assert.Equal(0f, MarkerX);
        Run("hold Space", "wait 0.6");
        Assert.Equal("Level0", Scene);
    }

    [Fact]
    public void OptionsHelpAndBackOpenAndCloseTheSettingsPanel()
    {
        ToMenu();
        Run("click MainMenu.Options");
        // The panel opens through the animator's `Settings` bool, and it opens on the Controls
        // page with the touch-screen text.
        Assert.True(Get<Animator>("SettingsPanel").bools["Settings"]);
        Assert.Contains("TOUCHSCREEN\nPress the on-screen buttons", Print("SettingsText.Text.text"));
        Assert.Equal("Current setting: Display controls", Print("CurrentSettingsText.Text.text"));
        Assert.Equal("ControlsButton", EventSystem.current.currentSelectedGameObject.name);

        Run("wait 0.5", "click MainMenu.Hints");
        Assert.StartsWith("MAIN QUESTS", Print("SettingsText.Text.text"));
        // On the Hints page, both the hide-touch button and the controller pictures are hidden.
        // The Controls page brings them back.
        Assert.Equal("False", Print("HideTouchControlsButton.GameObject.activeSelf"));
        Assert.Equal("False", Print("ControllerInstructions.GameObject.activeSelf"));

        // Back on the Controls page, the controller pictures show again.
        Run("wait 0.5", "click MainMenu.Controls");
        Assert.Equal("True", Print("ControllerInstructions.GameObject.activeSelf"));
        Assert.Equal("True", Print("XboxControllerInstructions.GameObject.activeSelf"));

        Run("click MainMenu.BackToMenu");
        Assert.False(Get<Animator>("SettingsPanel").bools["Settings"]);
        // Closing the panel clears the bool and gives focus back to the New Game button.
        Assert.Equal("NewGameButton", EventSystem.current.currentSelectedGameObject.name);
    }

    [Fact]
    public void TouchControlsCanBeHiddenAndShownAgain()
    {
        ToMenu();
        Run("click MainMenu.HideTouchControls");
        // The setting is stored as 0 for hidden and 1 for shown, and the status text follows each
        // change.
        Assert.Equal(0, PlayerPrefs.GetInt("touchScreenSettings"));
        Assert.Equal("Current setting: Hide controls", Print("CurrentSettingsText.Text.text"));
        Run("click MainMenu.ShowTouchControls");
        Assert.Equal(1, PlayerPrefs.GetInt("touchScreenSettings"));
        Assert.Equal("Current setting: Display controls", Print("CurrentSettingsText.Text.text"));
    }

    [Fact]
    public void ChangeLanguageGoesBackToTheChoiceWithOneGameManager()
    {
        ToMenu();
        Run("click MainMenu.ChangeLanguage", "wait 1");
        Assert.Equal("LanguageSelect", Scene);
        // The language screen must not leave a second `GameManager` alive.
        Assert.Single(Object.FindObjectsOfType<GameManager>());
    }

    [Fact]
    public void QuitEndsTheRunWithTheProgressSaved()
    {
        ToMenu();
        Game.currentCoins = 33;
        Run("click MainMenu.QuitGame");
        Assert.True(Engine.QuitRequested);
        // Quitting writes the current coin count to `PlayerPrefs` before the quit request.
        Assert.Equal(33, PlayerPrefs.GetInt("currentCoins"));
    }

    [Fact]
    public void ASceneChangeFadesOutPixelatedAndFadesInAgain()
    {
        ToMenu();
        var pixelation = Engine.FindAny("Main Camera").GetComponent<Assets.Pixelation.Scripts.Pixelation>();
        var black = Engine.FindAny("GameManager").GetComponent<UnityEngine.UI.Image>();
        Run("click GameManager.LoadSceneByName LevelSelect");
        // Right after the load starts, the fade is at its first step: 372 pixel blocks, a black
        // overlay at alpha 0.2, and volume 0.8.
        Assert.Equal(372f, pixelation.BlockCount);
        Assert.Equal(0.2f, black.color.a);
        Assert.Equal(0.8f, AudioListener.volume, 3);
        Run("wait 0.3");
        // After 0.3 s the screen is fully black at 84 blocks and the volume is down to 0.2. The
        // new scene is in place at 0.5 s.
        Assert.Equal(84f, pixelation.BlockCount);
        Assert.Equal(1f, black.color.a);
        Assert.Equal(0.2f, AudioListener.volume, 3);
        Run("wait 0.2");
        Assert.Equal("LevelSelect", Scene);
        Run("wait 0.3");
        // After a further 0.3 s the fade-in has ended: full volume, overlay disabled, and
        // pixelation disabled on the new camera.
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(black.enabled);
        Assert.False(Engine.FindAny("Main Camera").GetComponent<Assets.Pixelation.Scripts.Pixelation>().enabled);
    }

    [Fact]
    public void LoadSceneByIndexAndFadeOutEndOnBlack()
    {
        ToMenu();
        // Scene index 2 is checked to be LevelSelect.
        Run("click GameManager.LoadScene 2", "wait 0.5");
        Assert.Equal("LevelSelect", Scene);
        Run("wait 0.5", "click GameManager.FadeOut", "wait 0.3");
        var pixelation = Engine.FindAny("Main Camera").GetComponent<Assets.Pixelation.Scripts.Pixelation>();
        // `FadeOut` on its own ends on black, at 160 blocks and zero volume, and no scene change
        // follows.
        Assert.Equal(160f, pixelation.BlockCount);
        Assert.Equal(1f, Engine.FindAny("GameManager").GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.Equal(0f, AudioListener.volume, 3);
    }
}
