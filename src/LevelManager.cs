/*
 * Runs one playable level: it reads the player's coins, lives, health, language and time of day
 * from the GameManager, keeps them on the HUD, and writes them back to the GameManager in
 * OnDestroy when the level object goes away. Awake runs first and decides where the player starts:
 * at the saved exit point when returning from a bonus cave, otherwise at the normal start, with
 * the cave entry marker moved beside whichever cave entrance the scene holds. Update watches
 * health and calls Respawn once it reaches zero. Respawn either ends the game or starts the
 * RespawnTimer coroutine. That coroutine resets every ResetOnRespawn object, brings the player
 * back with a flash and a thunder effect, and sometimes shows a short line in the active language.
 * The speech bubble is shared by the respawn lines and the chicken line, and its timer is counted
 * down in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    
    /// <summary>
    /// Found by type in Awake and used from Awake onward, so a GameManager must already exist in
    /// the scene before this component wakes.
    /// </summary>
    private GameManager gameManager;
    private CameraController theCamera;
    private Camera touchCam;
    private InControl.TouchManager touchControls;

    /// <summary>
    /// Seconds, in scaled game time, that the player stays hidden in RespawnTimer before the level
    /// is reset.
    /// </summary>
    public float waitToRespawn;
    private PlayerController thePlayer;

    private MusicController theMusicController;

    /// <summary>
    /// Coins collected toward the next extra life; AddCoins sets it back to 0 when it reaches 100.
    /// </summary>
    public int coinCount;
    public Text coinText;
    public AudioSource coinSound;
    public ScaleEffect scaleCoinsText;

    public Image heart1;
    public Image heart2;
    public Image heart3;

    public Sprite heartFull;
    public Sprite heartEmpty;

    /// <summary>
    /// Upper bound used by AddHealth and restored on respawn or extra life; the heart meter can
    /// only show values from 1 to 3.
    /// </summary>
    public int maxHealth;
    public int currentHealth;

    public AudioSource hurtPlayerSound;
    public AudioSource healthUpSound;

    public int minLevelWeapon;
    public int maxLevelWeapon;

    public int addBonusLife;

    public AudioSource collected4Sigis;

    public AudioSource bonusEnter;

    /// <summary>
    /// Filled anew on each respawn, so objects created after the level started are reset too.
    /// </summary>
    private ResetOnRespawn[] objectsToReset;

    /// <summary>
    /// Set once the last life is lost; it stops Update from calling Respawn again while health
    /// stays at zero.
    /// </summary>
    public bool gameOver;

    public Text livesText;

    public int startingLives;

    public int currentLives;

    public AudioSource livesSound;

    public GameObject livesTextPosition;

    public ScaleEffect scaleLivesText;

    public AudioSource killPlaneDeathSound;

    public GameObject thunderPanel;

    public AudioSource gameOverJingle;

    /// <summary>
    /// Four HUD letter slots, found by the names Sigi0 to Sigi3 in Start and indexed by the letter
    /// index given to UpdateSigiBonus.
    /// </summary>
    private GameObject[] sigiBonus = new GameObject[4];

    public Transform bonusLevelExitPoint;
    public GameObject bonusLevelEnter;
    private GameObject caveEnterLeft;
    private GameObject caveEnterRight;

    private Transform bonusLevelExitPointDef;

    //language activated
    // 0 = english
    // 1 = french
    // 2 = german
    // 3 = luxembourgish
    // 4 = spanish
    // 5 = portugese
    public int activeLanguage;

    // activate the language textboxes
    public Text speechText; // speech bubble textbox
    public string textToDisplay; // the text to display in the text box	
    /// <summary>
    /// One line per language, filled by SetPouletText and indexed by activeLanguage, so it needs
    /// exactly six entries in the language order listed above.
    /// </summary>
    private string[] pouletText;
    private float timeToShowText = 2.8f; // the amount of time the post it note will stay on the screen
    public float textTimer; // to keep track of the time elapsed since the last post it note was shown

      // initial respawn text (which language are we using)
    private string[] respawnTexts;
    /// <summary>
    /// Index into respawnTexts; when activeLanguage is outside 0 to 5, RespawnTimer leaves it
    /// unchanged and the previous pick is shown again.
    /// </summary>
    private int randomText;

    /// <summary>
    /// Copied from the GameManager at the end of Awake, after the Level0 and Level20 override, so
    /// those two scenes always read 2 here.
    /// </summary>
    public int dayTime;

    private float initialBloom;

   
    void Awake()
    {
        // The player and camera are looked up here because the bonus-return placement below needs
        // them before any Start runs.
        gameManager = FindObjectOfType<GameManager>();
        theCamera = FindObjectOfType<CameraController>();
        thePlayer = FindObjectOfType<PlayerController>();

        // Returning from a bonus cave: the player and camera go to the stored exit position, the
        // camera keeps its own z so it still renders the scene, objects already dealt with are
        // removed, and the entry marker is destroyed so the cave cannot be entered again.
        if (gameManager.fromBonusLevel)
        {
            thePlayer.GetComponent<Rigidbody2D>().transform.position = gameManager.bonusLevelExitPosition;
            theCamera.transform.position = new Vector3(gameManager.bonusLevelExitPosition.x, gameManager.bonusLevelExitPosition.y, theCamera.transform.position.z);
            FindObjectOfType<ObjectsTrackingController>().KillObjects();

            //destroy the bonus level starting point
            Destroy(bonusLevelEnter);
        }
        
        else
        {
            // Normal entry: the bonus entry marker is placed 1 unit inside the cave opening, to
            // the right of a left entrance or to the left of a right one. For example, a left
            // entrance at x 10 puts the marker at x 11. The left entrance is checked first when
            // both exist.
            if (GameObject.Find("CaveBonusEntranceLeft") != null)
            {
                caveEnterLeft = GameObject.Find("CaveBonusEntranceLeft");
                bonusLevelEnter.transform.position = new Vector3(caveEnterLeft.transform.position.x + 1f,
                    caveEnterLeft.transform.position.y, 0f);
            }

            else if (GameObject.Find("CaveBonusEntranceRight") != null)
            {
                caveEnterRight = GameObject.Find("CaveBonusEntranceRight");
                bonusLevelEnter.transform.position = new Vector3(caveEnterRight.transform.position.x - 1f,
                    caveEnterRight.transform.position.y, 0f);
            }
            if (SceneManager.GetActiveScene().name == "Level0" || SceneManager.GetActiveScene().name == "Level20")
            {
                gameManager.dayTime = 2;
            }
        }

        activeLanguage = gameManager.currentGameLanguage;
        dayTime = gameManager.dayTime;
    }
    
    void Start()
    {
        // The speed is applied as the time scale, so every WaitForSeconds and deltaTime in this
        // level is scaled by it.
        Time.timeScale = gameManager.gameSpeed;

        // Once a level has started, a game is in progress and the main menu offers Continue.
        gameManager.gameOver = false;

        if(gameManager.touchSceenControls)
        {
            FindObjectOfType<InControl.TouchManager>().controlsEnabled = true;
        }

        // Counters are copied from the GameManager, which received them from the last level's
        // OnDestroy, so the HUD carries on from where it was.
        currentHealth = gameManager.currentHealth;
        UpdateHeartMeter();

        coinCount = gameManager.currentCoins;
        coinText.text = "" + coinCount;

        currentLives = gameManager.currentLives;
        livesText.text = "x" + currentLives;

        // 120 slots hold 6 languages of 20 lines each; SetRespawnTexts fills only the block of the
        // active language.
        respawnTexts = new string[120];
        SetRespawnTexts();

        pouletText = new string[6];

        theMusicController = FindObjectOfType<MusicController>();

        // The default bonus-cave exit is recorded only in non-bonus scenes, so a bonus scene keeps
        // the exit point stored by the level that led into it.
        if(!SceneManager.GetActiveScene().name.EndsWith("Bonus"))
        {
            gameManager.bonusLevelExitPosition = GameObject.Find("BonusLevelExitPointDef").transform.position;
        }

        sigiBonus[0] = GameObject.Find("Sigi0");
        sigiBonus[1] = GameObject.Find("Sigi1");
        sigiBonus[2] = GameObject.Find("Sigi2");
        sigiBonus[3] = GameObject.Find("Sigi3");

        gameManager.FadeIn();
        // Cleared after Awake has used it, so a later reload of this level starts at the normal
        // start point.
        gameManager.fromBonusLevel = false;

        // patch for audio levels no longer functionning after build test release.
        StartCoroutine(CheckvolumeCo());
    }

    // Update is called once per frame
    void Update()
    {
        // Respawn sets health back to max on a normal death, so it runs only once per death; on
        // game over, the gameOver flag stops repeated calls.
        if (currentHealth <= 0 && !gameOver)
        {
            Respawn();
        }

        // to ensure displayed post it note timer goes down to 0
        if (textTimer > 0)
        {
            // Counts down in scaled time. The first frame that pushes the timer below zero clears
            // the bubble; a timer that lands exactly on 0 leaves the text showing.
            textTimer -= Time.deltaTime;
        }
        else if (textTimer < 0)
        {
            textTimer = 0;
            speechText.text = "";
        }

        if(gameOver)
        {
            // Fades the fall-death sound by 10 per scaled second. At a volume of 1 and a time
            // scale of 0.3, it is silent after about a third of a real second.
            killPlaneDeathSound.volume -= Time.deltaTime * 10f;
            killPlaneDeathSound.pitch -= Time.deltaTime * 10f;
        }
    }

    public void Respawn()
    {
        // The life is taken first, so a player on 1 life goes to 0 here and the game-over branch
        // runs.
        currentLives -= 1;
        livesText.text = "x" + currentLives;

        if (currentLives <= 0)
        {
            gameOver = true;

            // Slows the game to 30% speed while the jingle plays and the GameOver scene loads.
            Time.timeScale = .3f;

            gameOverJingle.Play();

            thePlayer.gameObject.SetActive(false);
            theMusicController.StopLevelMusic();

            gameManager.nextSceneName = "GameOver";
            gameManager.LoadSceneByName(gameManager.nextSceneName);
        }

        else
        {
            // Health is refilled at once rather than after the delay, which keeps Update from
            // calling Respawn again during RespawnTimer.
            thePlayer.canMove = false;
            currentHealth = maxHealth;

            thePlayer.onPlatform = false;

            // Detaching from any moving platform keeps the hidden player from being carried along
            // with it.
            thePlayer.transform.parent = null;
            StartCoroutine(RespawnTimer());
        }
    }

    public IEnumerator RespawnTimer()
    {
        // The player is hidden for the whole delay. Its scale goes back to 1 in every scene except
        // Level5 and Level15.
        thePlayer.gameObject.SetActive(false);
        
        if(SceneManager.GetActiveScene().name != "Level15")
        {
            if(SceneManager.GetActiveScene().name != "Level5")
            {
                thePlayer.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            
        }

        theMusicController.PauseLevelMusic();

        yield return new WaitForSeconds(waitToRespawn);

        // Health was already set to max in Respawn; the hearts are redrawn only here, so the HUD
        // stays empty while the player is hidden.
        UpdateHeartMeter();

        objectsToReset = FindObjectsOfType<ResetOnRespawn>();

        for (int i = 0; i < objectsToReset.Length; i++)
        {
            objectsToReset[i].ResetGameObject();
        }

        // The parent is cleared a second time because the position is set while the player is
        // inactive, and it must not be reattached before the player reappears.
        thePlayer.transform.position = thePlayer.respawnPosition;
        thePlayer.transform.parent = null;
        thePlayer.gameObject.SetActive(true);

        // Zeroing the velocity stops any fall speed carried over from before the death from
        // pulling the player away from the respawn point.
        thePlayer.myRigidBody.velocity = Vector3.zero;

        thePlayer.flashActive = true;

        yield return new WaitForSeconds(.5f);

        thePlayer.flashActive = false;
        // Resets the sprite to opaque white so the flash effect does not leave a tint or
        // transparency behind.
        thePlayer.playerSprite.color = new Color(1f, 1f, 1f, 1f);

        thunderPanel.SetActive(true);
        thePlayer.myAnimator.SetTrigger("Thunder");
        thePlayer.thunder.SetActive(true);
        theCamera.RespawnShake();
        

        yield return new WaitForSeconds(0.5f);
        thePlayer.thunder.SetActive(false);
        thunderPanel.SetActive(false);

        // Movement comes back here, but invincibility lasts one more scaled second, which gives
        // the player a moment of protection after the thunder.
        theMusicController.UnPauseLevelMusic();
        thePlayer.isRespawning = false;
        thePlayer.canMove = true;
        yield return new WaitForSeconds(1f);
        thePlayer.invincible = false;

        // random chance of seeing a respawn text in language
        int randomNumber = UnityEngine.Random.Range(0, 5);

        // Range(0, 5) yields 0 to 4, so values 0 and 1 give a 2 in 5 chance of a line.
        if(randomNumber < 2)
        {

            // Each language owns 20 slots starting at 20 × language. For example, German (2) picks
            // from 40 to 59 because the upper bound of the integer Range is exclusive.
            if(activeLanguage == 0)
            {
                randomText = UnityEngine.Random.Range(0, 20);
            }

            else if (activeLanguage == 1)
            {
                randomText = UnityEngine.Random.Range(20, 40);
            }

            else if (activeLanguage == 2)
            {
                randomText = UnityEngine.Random.Range(40, 60);
            }

            else if (activeLanguage == 3)
            {
                randomText = UnityEngine.Random.Range(60, 80);
            }

            else if (activeLanguage == 4)
            {
                randomText = UnityEngine.Random.Range(80, 100);
            }

            else if (activeLanguage == 5)
            {
                randomText = UnityEngine.Random.Range(100, 120);
            }

            textToDisplay = respawnTexts[randomText];
            UpdateSpeechText();
        }

        
    }

    public void AddCoins()
    {
        coinCount++;

        scaleCoinsText.ScaleUIText();

        // At exactly 100 coins, a life is added and the counter restarts. AddLives also refills
        // health and plays the coin sound. The running total counts every coin, including the
        // hundredth.
        if(coinCount == 100)
        {
            AddLives(1);
            coinCount = 0;
        }

        coinText.text = "" + coinCount;

        gameManager.totalCoins++;
    }

    public void AddHealth(int healthToAdd)
    {
       
        // Below max, the amount is added and capped at maxHealth. At or above max, only a negative
        // amount changes health, and it is floored at 0. For example, health 3 of 3 with -1
        // becomes 2.
        if(currentHealth < maxHealth)
        {
            currentHealth += healthToAdd;

            if (currentHealth > maxHealth)
            {
                currentHealth = maxHealth;
            }

            UpdateHeartMeter();
        }

        else if (healthToAdd < 0)
        {
            currentHealth += healthToAdd;

            if (currentHealth < 0)
            {
                currentHealth = 0;
            }

            UpdateHeartMeter();
        }

    }

    public void HealthUpSound()
    {
        healthUpSound.pitch = UnityEngine.Random.Range(1.1f, 1.8f);
        healthUpSound.Play();
    }

    public void AddLives(int livesToAdd)
    {
        // Lives are added only while below 999, so a player at 999 gets no life, sound or refill.
        // Each extra life also restores full health.
        if (currentLives < 999)
        { 

            currentLives += livesToAdd;

            livesSound.Play();

            livesText.text = "x" + currentLives;

            scaleLivesText.ScaleUIText();

            currentHealth = maxHealth;
            UpdateHeartMeter();

            coinSound.Play();

        }
    }

    public void HurtPlayer(int damageToTake)
    {
        if (!thePlayer.invincible)
        {
            // Damage is added, so callers pass a negative amount: -1 takes health from 3 to 2.
            // Invincibility blocks both the damage and the knockback.
            currentHealth += damageToTake;
            UpdateHeartMeter();

            thePlayer.KnockBack();

            hurtPlayerSound.Play();

            // Only the dead-player visual is spawned here; the respawn itself is started by Update
            // on the next frame that sees health at or below zero.
            if (currentHealth <= 0)
            {
                thePlayer.SpawnDeadSigi();
            }
        }
    }

    public void UpdateSigiBonus(int myLetterIndex)
    {
        // The letter index must be 0 to 3 to match the four HUD slots. Once the GameManager
        // reports all four letters found, every slot is switched to its found state and the sound
        // plays.
        sigiBonus[myLetterIndex].GetComponent<SigiBonusUI>().UpdateMySprite();

        if(gameManager.allSigisFound)
        {
            collected4Sigis.Play();
            for (int i = 0; i < sigiBonus.Length; i++)
            {
                sigiBonus[i].GetComponent<SigiBonusUI>().ActivateSigiFound();
            }
        }
    }

    public void UpdateHeartMeter()
    {
        // Only 1, 2 and 3 light hearts; every other value, including 0 and below, shows all three
        // as empty.
        switch(currentHealth)
        {
            case 3: heart1.sprite = heartFull;
                heart2.sprite = heartFull;
                heart3.sprite = heartFull;
                break;
            case 2: heart1.sprite = heartFull;
                    heart2.sprite = heartFull;
                    heart3.sprite = heartEmpty;
                    break;
            case 1: heart1.sprite = heartFull;
                    heart2.sprite = heartEmpty;
                    heart3.sprite = heartEmpty;
                    break;
            default: heart1.sprite = heartEmpty;
                     heart2.sprite = heartEmpty;
                     heart3.sprite = heartEmpty;
                     break;
        }
    }

    // display the post it note text in the text box
    public void UpdateSpeechText()
    {
        // Restarts the 2.8-second display window even if another line is still showing, so a new
        // line replaces the old one.
        textTimer = timeToShowText;
        speechText.text = textToDisplay;
    }

    private void SetRespawnTexts()
    {
        // Only the active language's block is written; the other slots stay null, and RespawnTimer
        // never reads them for that language.
        if (activeLanguage == 0)           //english
        {
            respawnTexts[0] = "Did I just fluff?";
            respawnTexts[1] = "Those zombies are off their trolley.";
            respawnTexts[2] = "Hunky-dory, let’s get those zombies.";
            respawnTexts[3] = "Let’s go, I’m full of beans.";
            respawnTexts[4] = "Crikey, that tickles my toes.";
            respawnTexts[5] = "Time to give them a bunch of fives!";
            respawnTexts[6] = "Aye, I’m totally cack-handed.";
            respawnTexts[7] = "Those zombies are such plonkers.";
            respawnTexts[8] = "Don’t get your knickers in a twist now!";
            respawnTexts[9] = "Now that was a right bodge job!";
            respawnTexts[10] = "Let’s get these farty pants moving again.";
            respawnTexts[11] = "Oh bloomin ‘eck, let’s try again.";
            respawnTexts[12] = "Stop making a sausage of it.";
            respawnTexts[13] = "Feeling peckish. Where’s the chippy?";
            respawnTexts[14] = "Let me catch my breath...";
            respawnTexts[15] = "I feel like I haven’t eaten for donkey’s years.";
            respawnTexts[16] = "At this rate, we’ll make it when pigs fly.";
            respawnTexts[17] = "It’s time to do a runner.";
            respawnTexts[18] = "Dog's bollocks!";
            respawnTexts[19] = "Pardon me.";
        }

        else if(activeLanguage == 1)        //french
        {
            respawnTexts[20] = "Ça sue grave dans le boubou.";
            respawnTexts[21] = "On pet plus loin les doigts dans le nez.";
            respawnTexts[22] = "J’aimerai vraiment retrouver cette fille.";
            respawnTexts[23] = "Allez, on se remet en selle.";
            respawnTexts[24] = "On va laisser cuire les zombies dans leur jus.";
            respawnTexts[25] = "J’avais une idée derrière la tête.";
            respawnTexts[26] = "Chaque pet compte, même un petit.";
            respawnTexts[27] = "Une haleine de chacal, ces zombies.";
            respawnTexts[28] = "Argh, des bigoudis sous les orteils.";
            respawnTexts[29] = "Là j’ai des gazouillis de toutes les odeurs.";
            respawnTexts[30] = "Un peu chauve des neurones ou quoi?";
            respawnTexts[31] = "Non, je ne suis pas un zizi-cui-cui!";
            respawnTexts[32] = "Oups, j’ai failli faire dans mon froc.";
            respawnTexts[33] = "C’est la semaine des quatre jeudis ou quoi?";
            respawnTexts[34] = "Pff, j’avais la tête dans le guidon.";
            respawnTexts[35] = "Direction baraque à frittes!";
            respawnTexts[36] = "Ça me fait friser sous le casque.";
            respawnTexts[37] = "J’ai des glouglous dans la tête.";
            respawnTexts[38] = "On y va, pour femme et frites...";
            respawnTexts[39] = "Une bonne grillade vaut deux cuissons.";

        }

        else if(activeLanguage == 2)        //german
        {
            respawnTexts[40] = "Keine Panik, oder vielleicht doch!";
            respawnTexts[41] = "Eine angebissene Fritte hält sich nicht!";
            respawnTexts[42] = "Das kitzelt bis in die Nasenlöcher!";
            respawnTexts[43] = "Frisch aufgeladen und hinten gegen!";
            respawnTexts[44] = "Noch glüht die Kohle!";
            respawnTexts[45] = "Wie das Brötchen, so die Wurst!";
            respawnTexts[46] = "Ein kleiner Pups ist auch ein Pups!";
            respawnTexts[47] = "Eine Scheibe Speck sind zwei zu wenig!";
            respawnTexts[48] = "Zombies vergeben, und sie vergessen auch.";
            respawnTexts[49] = "Der Wandel, den die Wurst sich wünschst!";
            respawnTexts[50] = "Mit Zombies überwindet die Liebe alles.";
            respawnTexts[51] = "Meine Liebe, bist du mein, dann bist du mein.";
            respawnTexts[52] = "Bereue nichts, was dir Blähungen gibt.";
            respawnTexts[53] = "Der Mensch lebt nicht vom Brot allein. Wurst gehört dazu!";
            respawnTexts[54] = "Besser zu viel gegrillt als zu wenig gekocht!";
            respawnTexts[55] = "Bleibt der Darm stumm, biete ihr noch eine Fritte an.";
            respawnTexts[56] = "Es gibt überall Zombies für den, der sie sehen will.";
            respawnTexts[57] = "Der Mensch soll ehrlich sein, selbst zu Zombies. ";
            respawnTexts[58] = "Immer weiter, für Frau und Fritten!";
            respawnTexts[59] = "Zwei mal gekocht ist nur halb gegrillt!";
        }
        
        else if(activeLanguage == 3)        //luxembourgish
        {
            respawnTexts[60] = "Keng Panik, mir packen dat schonn!";
            respawnTexts[61] = "Mir kacht de Kéis an der Box!";
            respawnTexts[62] = "Dat kribbelt bis an d‘Nueslächer!";
            respawnTexts[63] = "Deem zéien ech nach de Wiermchen!";
            respawnTexts[64] = "Frësch opgelueden an hanne widder!";
            respawnTexts[65] = "Se solle mol all de Krinni bäizéien!";
            respawnTexts[66] = "Net opginn soulaang de Grill nach dämpt!";
            respawnTexts[67] = "Wa manner am Kapp, da méi an der Zoossiss.";
            respawnTexts[68] = "Ëmmer weider, fir Lëpsen a Mëpsen!";
            respawnTexts[69] = "Ei, dovunner kréien ech ni genuch!";
            respawnTexts[70] = "Eng ugebass Fritt hält sech net!";
            respawnTexts[71] = "Wéi d‘Bréitchen, sou och d‘Zoossiss!";
            respawnTexts[72] = "Mir schmëlzt gläich den Helm!";
            respawnTexts[73] = "Déi läscht Fritt ass nach net giess!";
            respawnTexts[74] = "Fir Moss an Heemescht an esou.";
            respawnTexts[75] = "Ee klenge Fuerz ass och ee Fuerz.";
            respawnTexts[76] = "De Blëtz fält ni wäit vum Bam.";
            respawnTexts[77] = "Eng Tranche Speck sinn der zwou ze mann!";
            respawnTexts[78] = "Mir wëlle grille wat mer hunn!";
            respawnTexts[79] = "Zwee mol gekacht ass hallef gegrillt.";
        }
        
        else if(activeLanguage == 4)        //spanish
        {
            respawnTexts[80] = "No te panifiques, solo corra y grite.";
            respawnTexts[81] = "Una patata frita mordida dura lo que un pelado en la nieve!";
            respawnTexts[82] = "Me pica hasta el ombligo.";
            respawnTexts[83] = "Recién cargado y a la cola.";
            respawnTexts[84] = "Todavia hay brazas! Hay baile para rato.";
            respawnTexts[85] = "De tal palo, tal astilla.";
            respawnTexts[86] = "Un pedo cortito también es un pedo!";
            respawnTexts[87] = "Una lonja de tocino son dos de menos.";
            respawnTexts[88] = "Zombies perdonan, y tambien olvidan.";
            respawnTexts[89] = "La mutación que desea cualquier chorizo.";
            respawnTexts[90] = "El intestino esta callado? Dale otra patata frita.";
            respawnTexts[91] = "El amor supera todo con Zombies.";
            respawnTexts[92] = "Crees en Zombies? Los hay en todos lados.";
            respawnTexts[93] = "Mi amor, sos mia, toda mia.";
            respawnTexts[94] = "No te arrepienmtas de nada que te infle.";
            respawnTexts[95] = "No solo de pan vive el hombre, también de fiambre.";
            respawnTexts[96] = "Mas vale asar demás que cocinar de menos.";
            respawnTexts[97] = "El hombre debe ser sincero, tambien con los Zombies.";
            respawnTexts[98] = "Dale nomás, por las mujeres y por las patatas fritas.";
            respawnTexts[99] = "Dos veces cocinado es una vez asado.";
        }
        
        else           //portuguese
        {
            respawnTexts[100] = "Eu peidei?";
            respawnTexts[101] = "Esses zumbis estão fora de si.";
            respawnTexts[102] = "Vamos nessa pegar esses zumbis.";
            respawnTexts[103] = "Demais!";
            respawnTexts[104] = "Vamos lá, estou cheio de gás!";
            respawnTexts[105] = "Caramba, isso faz coceguinha.";
            respawnTexts[106] = "Hora de dar uns socos!";
            respawnTexts[107] = "Epa, que estabanado.";
            respawnTexts[108] = "Esses zumbis são uns bestas.";
            respawnTexts[109] = "Não fique nervosinho!";
            respawnTexts[110] = "Feito totalmente nas coxas!";
            respawnTexts[111] = "Vamos colocar essa pança pra trabalhar.";
            respawnTexts[112] = "Ah diacho, vamos tentar de novo.";
            respawnTexts[113] = "Pare de fazer tanto caso.";
            respawnTexts[114] = "Tô com fome. Onde é a pastelaria?";
            respawnTexts[115] = "Deixa eu recuperar o fôlego...";
            respawnTexts[116] = "Perdoe-me.";
            respawnTexts[117] = "Parece que eu não como há séculos.";
            respawnTexts[118] = "Nesse ritmo, só no Dia de São Nunca.";
            respawnTexts[119] = "Hora de escapulir.";
        }
    }

    public void SetPouletText()
    {
        //inspired by “Mom always said: don’t play with your food”
        pouletText[0] = "Momma always says, don't throw your chicken!";
        pouletText[1] = "Maman dit toujours, ne jette pas ton poulet!";
        pouletText[2] = "Muddi sagt immer, wirf nicht mit dem Hähnchen!";
        pouletText[3] = "D'Mamma seet ëmmer, gehei net mam Poulet!";
        pouletText[4] = "Mama siempre dice, no tires el pollito!";
        pouletText[5] = "Mamãe sempre dizia, não brinque com comida!";

        // activeLanguage must be 0 to 5 to index this six-entry array.
        textToDisplay = pouletText[activeLanguage];
        UpdateSpeechText();

        // prevents this text from being displayed a second time, once you collect a poulet
        gameManager.pouletTextDisplayed = true;
    }

    // Hands the counters on when the level is left, so the bonus cave, the level after it and the
    // map start from what the HUD showed.
    void OnDestroy()
    {
        gameManager.currentCoins = coinCount;
        gameManager.currentLives = currentLives;
        gameManager.currentHealth = currentHealth;
    }

    // restore full audio volume shortly after entering the level
    IEnumerator CheckvolumeCo()
    {
        
        // Uses real time so that the check is not stretched or frozen by the level's time scale or
        // the game-over slowdown.
        yield return new WaitForSecondsRealtime(1.5f);
        if (AudioListener.volume != 1)
        {
            AudioListener.volume = 1;
        }
    }


}
