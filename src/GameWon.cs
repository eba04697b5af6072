/*
 * Shows the end-of-game screen. Awake flags the game as over, saves progress and fills three
 * six-entry text tables indexed by the manager's current language. Start applies the game speed to
 * the time scale, writes the localized score, button and play-time labels, runs the percentage
 * calculation and fades in. The main-menu button only works once a one-second delay has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameWon : MonoBehaviour {

	private GameManager gameManager;
	private AudioSource buttonSelect;
	private CalculateGamePercentage theGameStats;

	private int activeLanguage;
	private string[] scoreText;
	public UnityEngine.UI.Text scoreTextUI;
	private string[] mainMenuText;
	public UnityEngine.UI.Text buttonText;
	private bool playerCanClick;
	private string[] timeTitleText;
	public UnityEngine.UI.Text timeTitle;
	private string timeLabel;

    void Awake()
    {
		gameManager = FindObjectOfType<GameManager>();
		// This value indexes the six-entry arrays below, so anything outside 0 to 5 makes Start
		// throw when it looks up the labels.
		activeLanguage = gameManager.currentGameLanguage;
		gameManager.gameOver= true;
		gameManager.SaveProgress();
		scoreText = new string[6];
		scoreText[0] = "Well done, your final score is"; // English Language
		scoreText[1] = "Bravo, ton score final est de"; // French Language
		scoreText[2] = "Super gemacht, dein Score ist"; // German Language
		scoreText[3] = "Super gemeet, däi Score ass"; // German/Luxembourgish
		scoreText[4] = "Bien hecho, su puntaje final es"; // Spanish
		scoreText[5] = "Bom trabalho, sua pontuação final é"; // Portugese
		mainMenuText = new string[6];
		mainMenuText[0] = "Main Menu"; // English Language
		mainMenuText[1] = "Menu principal"; // French Language
		mainMenuText[2] = "Hauptmenü"; // German Language
		mainMenuText[3] = "Haaptmenü"; // German/Luxembourgish
		mainMenuText[4] = "Menú principal"; // Spanish
		mainMenuText[5] = "Menu principal"; // Portugese
		timeTitleText = new string[6];
		timeTitleText[0] = "Game time   "; // English Language
		timeTitleText[1] = "Temps joué   "; // French Language
		timeTitleText[2] = "Spielzeit   "; // German Language
		timeTitleText[3] = "Spillzäit   "; // German/Luxembourgish
		timeTitleText[4] = "Tiempo de juego   "; // Spanish
		timeTitleText[5] = "Tempo de jogo   "; // Portugese
	}

	// Use this for initialization
	void Start () {
        #region Time Display
        Time.timeScale = gameManager.gameSpeed;
		// The total time is cut to whole seconds before formatting, so 3725.9 seconds shows as
		// "01:02:05".
		timeLabel = System.TimeSpan.FromSeconds((int)gameManager.totalGameTime).ToString();
		scoreTextUI.text = scoreText[activeLanguage];
		buttonText.text = mainMenuText[activeLanguage];
		timeTitle.text = timeTitleText[activeLanguage] + timeLabel;
        #endregion
        
        buttonSelect = GetComponent<AudioSource>();
		theGameStats = GetComponent<CalculateGamePercentage>();
		theGameStats.CalculatePercentage();
		// Clicks stay blocked until this coroutine sets playerCanClick after one second.
		StartCoroutine(PlayerCanClick());
		
		gameManager.FadeIn();
	}

	IEnumerator PlayerCanClick(){
		yield return new WaitForSeconds(1f);
		playerCanClick = true;
	}

	public void BackToMainMenu(){
		// The tracking controller is destroyed on every press, even while clicks are still
		// blocked.
		if( FindObjectOfType<ObjectsTrackingController>() != null){
			Destroy(FindObjectOfType<ObjectsTrackingController>().gameObject);
		}
		if( playerCanClick ){
			// Clearing the flag first means a second press cannot replay the sound or start
			// another scene load.
			playerCanClick = false;
			buttonSelect.Play();
			// Go back to the main menu
			gameManager.nextSceneName = "MainMenu";
            gameManager.LoadSceneByName(gameManager.nextSceneName);
        }
	}
}
