/*
 * Runs the title menu. Awake finds the scene's GameManager, applies its game speed as the time
 * scale and fills fixed six-entry text tables. Start then picks entries by the manager's language
 * index to label the menu. Button handlers either pass control to GameManager (new game, continue,
 * language scene) or open the animated settings panel and switch it between a controls page, a
 * hints page and the touch-controls setting. A shared playerCanClick flag, opened by ResetCanClick
 * half a second after Start and after most panel actions, stops the guarded handlers from acting
 * on early or repeated presses, while a separate coroutine scrolls the clouds for as long as the
 * menu exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Found in Awake and used throughout. It supplies the game speed, language index, game-over
    /// state and touch flag, and receives the new-game, continue, scene-load and touch-setting
    /// calls. A scene without a GameManager makes Awake throw on its first access.
    /// </summary>
    private GameManager gameManager;

    /// <summary>
    /// Click gate for NewGame, Continue, Controls, Hints and ChangeLanguage. It is false until
    /// ResetCanClick first finishes, and each guarded handler clears it before acting, so a double
    /// press runs the action once.
    /// </summary>
    private bool playerCanClick;

    public string firstLevelToLoad;
    public string levelSelect;

    public Text baselineTextHolder;
    /// <summary>
    /// Each text table below holds six entries indexed by activeLanguage: 0 English, 1 French, 2
    /// German, 3 Luxembourgish, 4 Spanish, 5 Portuguese.
    /// </summary>
    private string[] baselineTexts;

    public Button startButton;
    private string[] startButtonTexts;

    public Button continueButton;
    private string[] continueButtonTexts;

    public Button optionsButton;

    public Button controlsButton;
    private string[] controlsButtonTexts;

    public Button quitButton;

    public Button hintsButton;
    private string[] hintsButtonTexts;

    public Button languageButton;
    private string[] languageButtonTexts;

    public Button hideTouchControlsButton;
    private string[] hideTouchControlsButtonTexts;

    public Button showTouchControlsButton;
    private string[] showTouchControlsButtonTexts;

    /// <summary>
    /// Holds the localized on/off word chosen in UpdateTouchSettings and keeps its last value
    /// between calls.
    /// </summary>
    private string tempString;

    public Text currentSettingsText;
    /// <summary>
    /// Rebuilt on every UpdateTouchSettings call; only the active-language entry is ever displayed.
    /// </summary>
    private string[] touchControlsCurrentSettings;

    /// <summary>
    /// Copied once in Start and not changed afterwards in this class. Any value outside 0 to 5
    /// makes the table lookups throw IndexOutOfRangeException.
    /// </summary>
    private int activeLanguage;

    public Text creditsText;

    public GameObject clouds;

    public AudioSource alternativeSound;

    public GameObject theControllerInstructions;

    public GameObject xboxControllerInstructions;


    public GameObject settingsPanel;
    public Text settingsText;
    /// <summary>
    /// Page texts for the settings panel, allocated in Awake. Each page is refilled every time it
    /// is opened; the credits page is filled once from Start.
    /// </summary>
    private string[] settingsTextsControls;
    private string[] settingsTextsHints;
    private string[] settingsTextsCredits;

    // Use this for initialization
    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();

        // The game speed becomes the global time scale, which also scales Time.deltaTime in the
        // cloud scroll and the WaitForSeconds delay in ResetCanClick.
        Time.timeScale = gameManager.gameSpeed;

        // The tables must exist before SetTexts writes them. Unity runs Awake before Start, so
        // Start finds them already filled.
        baselineTexts = new string[6];

        startButtonTexts = new string[6];
        continueButtonTexts = new string[6];
        controlsButtonTexts = new string[6];
        hintsButtonTexts = new string[6];
        languageButtonTexts = new string[6];

        hideTouchControlsButtonTexts = new string[6];
        showTouchControlsButtonTexts = new string[6];
        touchControlsCurrentSettings = new string[6];

        SetTexts();

        // Settings panel content array
        settingsTextsControls = new string[6];
        settingsTextsHints = new string[6];
        settingsTextsCredits = new string[6];
    }

    // Use this for initialization
    void Start()
    {
        activeLanguage = gameManager.currentGameLanguage;
        Debug.Log("Current game language " + activeLanguage);

        // The Continue button is activated and focused only when the manager reports no game over;
        // otherwise its active state is left as the scene set it. Focusing it lets a joypad or
        // keyboard press it without a pointer.
        if (gameManager.gameOver == false)
        {
            continueButton.gameObject.SetActive(true);
            continueButton.GetComponentInChildren<Text>().text = continueButtonTexts[activeLanguage];
            EventSystem.current.SetSelectedGameObject(continueButton.gameObject);
        }


        baselineTextHolder.text = baselineTexts[activeLanguage];
        startButton.GetComponentInChildren<Text>().text = startButtonTexts[activeLanguage];
        controlsButton.GetComponentInChildren<Text>().text = controlsButtonTexts[activeLanguage];
        hintsButton.GetComponentInChildren<Text>().text = hintsButtonTexts[activeLanguage];
        languageButton.GetComponentInChildren<Text>().text = languageButtonTexts[activeLanguage];
        // Fills the credits table and shows the line for the active language.
        Credtis();

        // Until this first delay ends, every click-gated handler ignores presses.
        StartCoroutine(ResetCanClick());

        // Starts the endless cloud scroll.
        StartCoroutine(MoveCloudsCo());


        gameManager.FadeIn();

        // The labels are set now so they are already correct whenever Options activates these
        // buttons.
        hideTouchControlsButton.GetComponentInChildren<Text>().text = hideTouchControlsButtonTexts[activeLanguage];
        showTouchControlsButton.GetComponentInChildren<Text>().text = showTouchControlsButtonTexts[activeLanguage];

    }

    /// <summary>
    /// Moves the clouds left by 0.4 units per second of scaled time, then waits one frame and
    /// starts a fresh copy of itself, which gives a per-frame loop. Passing x = -15 wraps the
    /// clouds to x = 15, so one 30-unit pass takes 75 seconds at time scale 1. The y position is
    /// kept and z is forced to 0.
    /// </summary>
    IEnumerator MoveCloudsCo()
    {
        clouds.transform.position = new Vector3(clouds.transform.position.x - 0.4f * Time.deltaTime, clouds.transform.position.y, 0f);
        if (clouds.transform.position.x < -15f)
        {
            clouds.transform.position = new Vector3(15f, clouds.transform.position.y, 0f);
        }

        yield return null;


        StartCoroutine(MoveCloudsCo());
    }

    /// <summary>
    /// The gate is cleared but not reopened here, so after the first accepted press later presses
    /// are ignored while GameManager takes over. The click sound comes from the AudioSource on this
    /// same object.
    /// </summary>
    public void NewGame()
    {
        if (playerCanClick)
        {
            playerCanClick = false;
            GetComponent<AudioSource>().Play();
            gameManager.NewGame();
        }
    }

    /// <summary>
    /// Uses the same gating and sound as NewGame but calls GameManager.ContinueGame.
    /// </summary>
    public void Continue()
    {
        if (playerCanClick)
        {
            playerCanClick = false;
            GetComponent<AudioSource>().Play();
            gameManager.ContinueGame();
        }
    }

    /// <summary>
    /// Opens the settings panel on the controls page. Controls fills that page only when the click
    /// gate is open; otherwise the panel keeps its previous text. The Animator bool Settings drives
    /// the panel state, and focus moves to the active object named ControlsButton, which is looked
    /// up by name.
    /// </summary>
    public void Options()
    {
        alternativeSound.Play();

        Controls();

        settingsPanel.GetComponent<Animator>().SetBool("Settings", true);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("ControlsButton"));
        StartCoroutine(ResetCanClick());

        hideTouchControlsButton.gameObject.SetActive(true);
        showTouchControlsButton.gameObject.SetActive(true);

        currentSettingsText.gameObject.SetActive(true);

        // Refreshes the status line so it matches the current language and touch flag as soon as
        // the panel opens.
        UpdateTouchSettings();
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Shows the controls page. The touch-control buttons stay visible because this setting belongs
    /// to this page, and the controller pictures that Hints hides are shown again.
    /// </summary>
    public void Controls()
    {
        if (playerCanClick)
        {
            playerCanClick = false;
            alternativeSound.Play();

            // All six entries are reassigned on every call, and one is then picked by
            // activeLanguage.
            settingsTextsControls[0] = "Sigi supports touch screen controls and a wide range of common joypads and keyboards. \n\nTOUCHSCREEN\nPress the on-screen buttons to control the player. \n\nJOYPAD\nUse the analog or digital stick for movement, A button to jump and B button to shoot. \n\nKEYBOARD\nLeft/right arrow keys for movement, Space to jump and CTRL to shoot.";
            settingsTextsControls[1] = "Sigi supporte, en plus de l‘écran tactile, une large sélection de manettes et de claviers. \n\nECRAN TACTILE\nLes boutons affichés contrôlent le joueur. \n\nMANETTE\nUtilise le stick analogique ou la croix directionnelle pour le mouvement, A pour sauter et B pour tirer.\n\nCLAVIER\nLes flèches gauche/droite pour le mouvement, la barre Espace pour sauter et CTRL pour tirer.";
            settingsTextsControls[2] = "Sigi unterstützt, neben dem Touch-Screen, eine große Auswahl von Joypads und Tastaturen. \n\nTOUCHSCREEN\nDu kannst den Spieler mit den Bildschirm-Buttons steuern.\n\nJOYPAD\nBenutze den Analog- oder den Digital-Stick für die Bewegung. A zum springen, B zum schießen.\n\nTASTATUR\nLinks-Rechts Pfeiler für die Steuerung, Space zum springen und STRG zum schießen.";
            settingsTextsControls[3] = "Sigi ënnerstëtzt, nieft dem Touch-Screen, eng gréisser Auswiel vu gängegen Joypads an Tastaturen. \n\nTOUCHSCREEN\nDu kanns de Spiller mat den on-screen Buttons steieren. \n\nJOYPAD\nBenotz den Analog- oder den Digital-Stick fir d‘Bewegung. Mat A kanns du sprangen, mat B schéissen.\n\nTASTATUR\nLénks/riets Feiler fir d‘Steierung, Space fir ze sprangen an CTRL fir ze schéissen.";
            settingsTextsControls[4] = "Sigi admite controles de pantalla táctil y una amplia variedad de teclados y controladores de videojuegos comunes.\n\nPANTALLA TÁCTIL\nPresiona en los botones de la pantalla para controlar al jugador.\n\nCONTROLADOR DE VIDEOJUEGOS\nUsa la palanca analógica/digital para mover, botón A para saltar y botón B para disparar.\n\nTECLADO\nTeclas de flecha izquierda/derecha para mover, Barra espaciadora para saltar, CTRL para disparar.";
            settingsTextsControls[5] = "Sigi suporta controladores touch screen e vários tipos de teclados e joypads.\n\nTOUCHSCREEN\nToque nos botões da tela para controlar o jogador.\n\nJOYPAD\nUse o controlador analógico/digital para movimentar, A para pular, B para atirar.\n\nTECLADO\nSeta esquerda/direita para movimentar, Espaço para pular, CTRL para atirar.";

            settingsText.text = settingsTextsControls[activeLanguage];

            theControllerInstructions.SetActive(true);
            xboxControllerInstructions.SetActive(true);
            hideTouchControlsButton.gameObject.SetActive(true);
            showTouchControlsButton.gameObject.SetActive(true);

            currentSettingsText.gameObject.SetActive(true);

            // Reopens the gate after the half-second delay so the page buttons respond again.
            StartCoroutine(ResetCanClick());
        }
    }

    /// <summary>
    /// Shows the hints page. It hides the controller pictures, the touch-control buttons and the
    /// status line, which belong to the controls page; Controls brings them back.
    /// </summary>
    public void Hints()
    {
        if (playerCanClick)
        {
            playerCanClick = false;
            theControllerInstructions.SetActive(false);
            xboxControllerInstructions.SetActive(false);
            alternativeSound.Play();

            // As with the controls texts, all six entries are reassigned on every call.
            settingsTextsHints[0] = "MAIN QUESTS\n\nGuide Sigi on a flatulent adventure to find Melusina, the love of his life !\nOn the way, collect all SIGI letters and loot various hidden caves full of treasure.\n\n\nBONUS QUESTS\n\n3 holy artefacts have been lost through time. It’s up to you to find them.\nA grail, a talisman and a golden crown in genuine plastic.\n\n\nThe completion of all quests will greatly influence your final score.\nAnd don’t forget, time is of the essence !\nGood luck farty pants !";
            settingsTextsHints[1] = "QUÊTES PRINCIPALES\n\nContrôle Sigi sur son aventure gonflée pour retrouver Mélusina, l’amour de sa vie.\nEn cours de route, collectionne les lettres SIGI et vide les grottes secrètes de leurs trésors.\n\n\nQUÊTES SECONDAIRES\n\nAu fil du temps, 3 trésors sacrés on été perdus. A toi de les retrouver.\nUn Graal, un talisman et une couronne dorée en plastique véritable.\n\n\nL’achèvement avec succès des différentes tâches influencera ton score final.\nEt n’oublie pas, le temps est d’or !\nBon prout et bonne chance !";
            settingsTextsHints[2] = "HAUPTAUFGABEN\n\nSteuere Sigi auf seinem blähenden Abenteuer auf der Suche nach Melusina, die Liebe seines Lebens !\nSammele unterwegs alle SIGI Buchstaben und plündere versteckte Schatzhöhlen.\n\n\nBONUSAUFGABEN\n\n3 heilige Artefakte sind mit der Zeit verschwunden. Du sollst sie finden.\nEin Gral, ein Talisman und eine goldene Krone aus echtem Plastik.\n\n\nAlle erfolgreich abgeschlossene Aufgaben werden dein Endscore beeinflussen.\nAuch nicht vergessen, die Zeit ist das Wesen ...\nEin guter Pups und viel Glück !";
            settingsTextsHints[3] = "HAAPTAUFGABEN\n\nSteier de Sigi op sengem fatzegen Abenteuer op der Sich nom Melusina, d‘Léift vu sengem Liewen !\nSammel ënnerwee all d‘SIGI Buschtawen, an raum verstoppte Schatzhöhlen aus.\n\n\nBONUSAUFGABEN\n\n3 helleg Artefakten si mat der Zäit verschwonnen. Du solls se fannen.\nEe Gral, een Talisman, an eng gëlle Kroun aus echtem Plastik.\n\n\nAll erfollegräich ofgeschlossen Aufgaben beaflossen däin Endresultat.\nOch net vergiessen, Zäit ass Gold …\nEe gudde Puups a vill Gléck !";
            settingsTextsHints[4] = "MISIONES PRINCIPALES\n\nGuía a Sigi en una aventura un tanto flatulenta para encontrar a Melusina, el amor de su vida!\nEn el camino, recoge todas las letras SIGI y saquea las numerosas cuevas escondidas que están llenas de tesoros.\n\n\nMISIONES DE BONUS\n\nA lo largo del tiempo se han perdido 3 artefactos sagrados. Tú eres el encargado de encontrarlos.\nUn grial, un talismán y una corona dorada de plástico genuino.\n\n\nCompletar todas las misiones tiene un gran efecto sobre tu puntaje final.\nY no te olvides que el tiempo es oro!\nBuena suerte, pedoso!";
            settingsTextsHints[5] = "MISSÕES PRINCIPAIS\n\nConduza Sigi em uma flatulenta aventura para encontrar Melusina, o amor de sua vida!\nNo caminho, colete todas as letras de SIGI e saqueie cavernas secretas cheias de tesouros.\n\n\nMISSÕES BÔNUS\n\n3 artefatos sagrados se perderam com o tempo. Cabe a você achá-los.\nUm cálice, um talismã e uma coroa dourada do mais puro plástico.\n\n\nRealizar todas as missões influencia significativamente na sua pontuação final.\nE não se esqueça, o tempo vale ouro!\nBoa sorte, seu fedido!";

            settingsText.text = settingsTextsHints[activeLanguage];

            hideTouchControlsButton.gameObject.SetActive(false);
            showTouchControlsButton.gameObject.SetActive(false);

            currentSettingsText.gameObject.SetActive(false);


            StartCoroutine(ResetCanClick());


        }
    }

    /// <summary>
    /// Fills the credits table and shows the active-language line. It runs from Start after Awake
    /// has allocated the table, and it has no click gate and plays no sound.
    /// </summary>
    public void Credtis()
    {
        settingsTextsCredits[0] = "©2017 studio.example – Alex 'Nimbus' Carter – Music: Jordan 'Echo' Miles";
        settingsTextsCredits[1] = "©2017 studio.example – Alex 'Nimbus' Carter – Musique: Jordan 'Echo' Miles";
        settingsTextsCredits[2] = "©2017 studio.example – Alex 'Nimbus' Carter – Musik: Jordan 'Echo' Miles";
        settingsTextsCredits[3] = "©2017 studio.example – Alex 'Nimbus' Carter – Musek: Jordan 'Echo' Miles";
        settingsTextsCredits[4] = "©2017 studio.example – Alex 'Nimbus' Carter – Musica: Jordan 'Echo' Miles";
        settingsTextsCredits[5] = "©2017 studio.example – Alex 'Nimbus' Carter – Música: Jordan 'Echo' Miles";

        creditsText.text = settingsTextsCredits[activeLanguage];
    }

    /// <summary>
    /// Asks GameManager to load the LanguageSelect scene. The gate stays closed because the menu is
    /// being left. This class reads the language only in Start, so a new choice shows only after
    /// the menu starts again.
    /// </summary>
    public void ChangeLanguage()
    {
        if (playerCanClick)
        {
            playerCanClick = false;
            gameManager.LoadSceneByName("LanguageSelect");
        }
    }

    /// <summary>
    /// Closes the settings panel by clearing the Animator bool. Focus goes back to the object named
    /// ContinueGameButton when the Continue button is active, otherwise to NewGameButton; both are
    /// looked up by name and must match scene objects. The touch-control buttons and the status
    /// line are hidden again.
    /// </summary>
    public void BackToMenu()
    {
        alternativeSound.Play();

        settingsPanel.GetComponent<Animator>().SetBool("Settings", false);

        if (continueButton.gameObject.activeSelf == true)
        {
            EventSystem.current.SetSelectedGameObject(GameObject.Find("ContinueGameButton"));
        }
        else
        {
            EventSystem.current.SetSelectedGameObject(GameObject.Find("NewGameButton"));
        }

        StartCoroutine(ResetCanClick());

        hideTouchControlsButton.gameObject.SetActive(false);
        showTouchControlsButton.gameObject.SetActive(false);

        currentSettingsText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the click gate after 0.5 seconds of scaled time; with a game speed of 0.5 that is one
    /// real second. Several copies may run at once, and each one only sets the flag to true.
    /// </summary>
    IEnumerator ResetCanClick()
    {
        yield return new WaitForSeconds(0.5f);

        playerCanClick = true;
    }

    /// <summary>
    /// This handler is not behind the click gate, so it acts on every press. It saves the off
    /// setting through GameManager, then rebuilds the status line from the manager's flag.
    /// </summary>
    public void HideTouchControls()
    {
        alternativeSound.Play();

        gameManager.SaveTouchScreenSettings(false);
        UpdateTouchSettings();
    }

    /// <summary>
    /// Mirrors HideTouchControls but saves the on setting.
    /// </summary>
    public void ShowTouchControls()
    {
        alternativeSound.Play();

        gameManager.SaveTouchScreenSettings(true);
        UpdateTouchSettings();
    }

    /// <summary>
    /// Builds the status line from two inputs: the language index picks a word pair, and
    /// gameManager.touchSceenControls picks the hide word for false or the show word for true. For
    /// example, language 2 with the flag true gives "Aktuelle Einstellung: Einblenden". An index
    /// outside 0 to 5 leaves tempString as it was, and the final lookup throws.
    /// </summary>
    public void UpdateTouchSettings()
    {
        if (activeLanguage == 0)
        {
            if (gameManager.touchSceenControls == false)
            {
                tempString = "Hide controls";
            }
            else
            {
                tempString = "Display controls";
            }
        }
        else if (activeLanguage == 1)
        {
            if (gameManager.touchSceenControls == false)
            {
                tempString = "Cacher";
            }
            else
            {
                tempString = "Afficher";
            }
        }
        else if (activeLanguage == 2)
        {
            if (gameManager.touchSceenControls == false)
            {
                tempString = "Ausblenden";
            }
            else
            {
                tempString = "Einblenden";
            }
        }
        else if (activeLanguage == 3)
        {
            if (gameManager.touchSceenControls == false)
            {
                tempString = "Ausblenden";
            }
            else
            {
                tempString = "Ablenden";
            }
        }
        else if (activeLanguage == 4)
        {
            if (gameManager.touchSceenControls == false)
            {
                tempString = "Ocultar controles";
            }
            else
            {
                tempString = "Mostrar controles";
            }
        }
        else if (activeLanguage == 5)
        {
            if (gameManager.touchSceenControls == false)
            {
                tempString = "Ocultar controles";
            }
            else
            {
                tempString = "Mostrar controles";
            }
        }


        // All six prefixed lines share the single word chosen above; only the active one is shown.
        touchControlsCurrentSettings[0] = "Current setting: " + tempString;
        touchControlsCurrentSettings[1] = "Configuration actuelle: " + tempString;
        touchControlsCurrentSettings[2] = "Aktuelle Einstellung: " + tempString;
        touchControlsCurrentSettings[3] = "Aktuell Astellung: " + tempString;
        touchControlsCurrentSettings[4] = "Configuración actual: " + tempString;
        touchControlsCurrentSettings[5] = "Configuração atual: " + tempString;

        currentSettingsText.text = touchControlsCurrentSettings[activeLanguage];
    }

    /// <summary>
    /// Fills the label tables in the same language order. It is called from Awake once the arrays
    /// exist and must run before Start reads them.
    /// </summary>
    private void SetTexts()
    {
        baselineTexts[0] = "A fart for Melusina";
        baselineTexts[1] = "Un pet pour Mélusina";
        baselineTexts[2] = "Ein Furz für Melusina";
        baselineTexts[3] = "Ee Fuerz fir d'Melusina";
        baselineTexts[4] = "Un pedo para Milusina";
        baselineTexts[5] = "A um pum de Melusina";

        startButtonTexts[0] = "New game";
        startButtonTexts[1] = "Nouveau jeu";
        startButtonTexts[2] = "Neues Spiel";
        startButtonTexts[3] = "Neit Spill";
        startButtonTexts[4] = "Nuevo juego";
        startButtonTexts[5] = "Novo jogo";

        continueButtonTexts[0] = "Continue";
        continueButtonTexts[1] = "Continuer";
        continueButtonTexts[2] = "Weiterspielen";
        continueButtonTexts[3] = "Weiderspillen";
        continueButtonTexts[4] = "Continuar";
        continueButtonTexts[5] = "Continuar";

        controlsButtonTexts[0] = "Controls";
        controlsButtonTexts[1] = "Commandes";
        controlsButtonTexts[2] = "Steuerung";
        controlsButtonTexts[3] = "Steierung";
        controlsButtonTexts[4] = "Controles";
        controlsButtonTexts[5] = "Controles";

        hintsButtonTexts[0] = "Help";
        hintsButtonTexts[1] = "Aide";
        hintsButtonTexts[2] = "Hilfe";
        hintsButtonTexts[3] = "Hëllef";
        hintsButtonTexts[4] = "Ayuda";
        hintsButtonTexts[5] = "Ajuda";

        languageButtonTexts[0] = "Language";
        languageButtonTexts[1] = "Langue";
        languageButtonTexts[2] = "Sprache";
        languageButtonTexts[3] = "Sprooch";
        languageButtonTexts[4] = "Idioma";
        languageButtonTexts[5] = "Idioma";

        hideTouchControlsButtonTexts[0] = "Hide Touch Controls";
        hideTouchControlsButtonTexts[1] = "Cacher contrôles tactiles";
        hideTouchControlsButtonTexts[2] = "Touch Screen Buttons ausblenden";
        hideTouchControlsButtonTexts[3] = "Touch Screen Buttons ausblenden";
        hideTouchControlsButtonTexts[4] = "Ocultar Controles Touch";
        hideTouchControlsButtonTexts[5] = "Esconder Controles Touch";

        showTouchControlsButtonTexts[0] = "Show Touch Controls";
        showTouchControlsButtonTexts[1] = "Afficher contrôles tactiles";
        showTouchControlsButtonTexts[2] = "Touch Screen Buttons einblenden";
        showTouchControlsButtonTexts[3] = "Touch Screen Buttons ablenden";
        showTouchControlsButtonTexts[4] = "Mostrar Controles Touch";
        showTouchControlsButtonTexts[5] = "Mostrar Controles Touch";
    }
}
