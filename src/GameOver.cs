/*
 * Shows the game-over screen: it marks and saves the ended run, shows a tip and button label in
 * the stored language, fades in, and after a short lockout lets the player return to the main
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameOver : MonoBehaviour
{
    private GameManager gameManager;

    AudioSource buttonSelect;

    /// <summary>
    /// Indexes both text arrays, using GameManager's language order 0 to 5.
    /// </summary>
    int activeLanguage;
    string[] scoreText;
    public Text scoreTextUI;
    string[] mainMenuText;
    public Text buttonText;

    bool playerCanClick;

    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
        // Saved at once so the ended run stays ended if the game is quit from this screen.
        gameManager.gameOver = true;
        gameManager.SaveProgress();

        activeLanguage = gameManager.currentGameLanguage;
        scoreText = new string[6];
        scoreText[0] = "Short of lives?\nHoard them in the early levels.";
        scoreText[1] = "A court de vies?\nFais le plein dans les premiers niveaux.";
        scoreText[2] = "Nicht genug Leben?\nSammle mehr davon in den ersten Levels.";
        scoreText[3] = "Net genuch Liewen?\nSammel der méi an deenen éischten Levelen.";
        scoreText[4] = "Te estás quedando corto de vidas?\nAcumúlalas en los niveles iniciales.";
        scoreText[5] = "Está sem vidas?\nAcumule-as nas primeiras fases.";
        mainMenuText = new string[6];
        mainMenuText[0] = "Main Menu";
        mainMenuText[1] = "Menu principal";
        mainMenuText[2] = "Hauptmenü";
        mainMenuText[3] = "Haaptmenü";
        mainMenuText[4] = "Menú principal";
        mainMenuText[5] = "Menu principal";
    }
    void Start()
    {
        // Sets the scaled clock to gameSpeed, which also times the WaitForSeconds lockout.
        Time.timeScale = gameManager.gameSpeed;
        scoreTextUI.text = scoreText[activeLanguage];
        buttonText.text = mainMenuText[activeLanguage];
        buttonSelect = GetComponent<AudioSource>();
        StartCoroutine(PlayerCanClick());
        gameManager.FadeIn();
    }
    IEnumerator PlayerCanClick()
    {
        // Scaled time: at a timeScale of 1.1 the lockout lasts about 0.91 real seconds.
        yield return new WaitForSeconds(1);
        playerCanClick = true;
    }
    public void BackToMainMenu()
    {
        // Runs on every call, before the click check.
        if (FindObjectOfType<ObjectsTrackingController>() != null) 
            Destroy(FindObjectOfType<ObjectsTrackingController>().gameObject);
        if (playerCanClick)
        {
            // Cleared before loading so repeated presses start only one transition.
            playerCanClick = false;
            buttonSelect.Play();
            gameManager.nextSceneName = "MainMenu";
            gameManager.LoadSceneByName(gameManager.nextSceneName);
        }
    }
}
