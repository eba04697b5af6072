/*
 * Keeps one game-wide object that survives scene loads and holds run state (lives, coins,
 * collected items, per-level flags, scores, language, input mode). It saves and reloads that state
 * through PlayerPrefs. Awake keeps the first instance as the singleton and destroys later copies,
 * then either restores saved data or, on a first run, detects the input mode and writes defaults.
 * Every scene change runs a fade coroutine that darkens an Image on this object, coarsens the main
 * camera's Pixelation and lowers AudioListener.volume before loading. The new scene calls FadeIn
 * to reverse the fade, and the shared fadeIn handle lets a load or FadeOut stop a fade-in still
 * running.
 */
using Assets.Pixelation.Scripts;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake and never cleared in this class.
    /// </summary>
    public static GameManager instance = null;
    public int currentGameLanguage; // 0 = English, 1 = French, 2 = German, 3 = Letzeburgisch, 4 = Spanish, 5 = Portuguese
    public bool touchSceenControls;
    public bool firstLevelCompleted;
    public bool pouletTextDisplayed;
    public bool objectsCanBeTracked;
    public bool fromBonusLevel;
    public bool fromBonusLevelX;
    public Vector3 bonusLevelExitPosition;

    public bool gameOver;
    public string nextSceneName;
    public int nextSceneIndex;

    public bool caveFoundInCurrentLevel;
    public int lastPlayedLevel;
    /// <summary>
    /// Image on this same object, used as the black overlay; because the object persists across
    /// scenes, the overlay does too.
    /// </summary>
    Image blackImage;
    /// <summary>
    /// Cached from Camera.main by the load coroutines and FadeInCo; FadeOutCo reuses whatever was
    /// cached last.
    /// </summary>
    Pixelation pixelation;
    /// <summary>
    /// Enumerator of the running fade-in, kept so StopCoroutine can end that exact coroutine.
    /// </summary>
    IEnumerator fadeIn;

    // PLAYER STATUS
    public int currentHealth;
    public int currentLives;
    public int currentCoins;
    public int totalCoins;
    public int currentWeapon;
    public float totalGameTime;
    /// <summary>
    /// Pause seconds in the current level, subtracted by SaveTime; ResetLevelData sets it back to
    /// 0.
    /// </summary>
    public float levelPauseTime;
    /// <summary>
    /// Applied to Time.timeScale by GameOver.Start; the fade waits use realtime, so this speed does
    /// not stretch or shorten them.
    /// </summary>
    public float gameSpeed = 1.1f;

    // LEVEL DATA
    public bool[] unlockedLevels= new bool[21];
    /// <summary>
    /// Holds 0, 1 or 2, as chosen by SetDayTime.
    /// </summary>
    public int dayTime;
    /// <summary>
    /// Four letter flags for the current level, allocated in Awake and filled by
    /// SetCollectedSigiLetters.
    /// </summary>
    public bool[] sigi;
    public bool allSigisFound;
    public bool[] sigiFoundInLevels = new bool[21];
    public bool[] cavesFound = new bool[21];
    public bool appleEaten;
    public bool grailFound;
    public bool crossFound;
    public bool crownFound;
    public bool goldenLadyFound;

    // SCORE
    public int finalScore;
    public int bestScore;
    /// <summary>
    /// totalGameTime at the moment bestScore was last beaten.
    /// </summary>
    public float bestScoreTime;

    void Awake()
    {
        if (instance == null)
            instance = this;
        else
        {
            // The return stops a duplicate from reading or writing PlayerPrefs or loading a scene
            // before it is destroyed.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        sigi = new bool[4];
        blackImage = GetComponent<Image>();

        // The touch-screen key also marks a previous launch: if present, all saved data is loaded;
        // if absent, the run is treated as the first and defaults are written.
        if (PlayerPrefs.HasKey("touchScreenSettings"))
        {
            if (PlayerPrefs.GetInt("touchScreenSettings") == 1)
                touchSceenControls = true;
            else touchSceenControls = false;

            LoadProgress();
            LoadHighScore();
            LoadTime();
        }
        else
        {
            SetTouchScreenSettings();
            // gameOver is set before SaveProgress so the first save records no game in progress;
            // the other saved values are the fields' current values.
            gameOver = true;
            SaveProgress();
            SaveHighScore();
            SaveTime();
        }

        // The main menu is loaded only after a language has been stored; without the key the
        // start-up scene stays active.
        if (PlayerPrefs.HasKey("gameLanguage"))
        {
            LoadLanguageSettings();
            SceneManager.LoadScene("MainMenu");
        }
    }
    /// <summary>
    /// Clears run progress and collected items, then fades to Level0 with 5 lives and no coins;
    /// totalCoins and the best score are left as they are.
    /// </summary>
    public void NewGame()
    {
        ResetLevelData();
        totalGameTime = 0;
        currentLives = 5;
        currentCoins = 0;
        currentWeapon = 0;
        lastPlayedLevel = 0;
        pouletTextDisplayed = false;
        // A new game is still flagged as game over here; LevelManager.Start clears the flag once
        // play actually starts.
        gameOver = true;
        // One index drives all three arrays, so they must keep the same length.
        for (int i = 0; i < sigiFoundInLevels.Length; i++)
        {
            sigiFoundInLevels[i] = false;
            unlockedLevels[i] = false;
            cavesFound[i] = false;
        }
        grailFound = false;
        crossFound = false;
        crownFound = false;
        appleEaten = false;
        goldenLadyFound = false;

        nextSceneName = "Level0";
        LoadSceneByName(nextSceneName);
    }
    public void ContinueGame()
    {
        nextSceneName = "LevelSelect";
        LoadSceneByName(nextSceneName);
    }
    /// <summary>
    /// Fades out, then loads by build index synchronously.
    /// </summary>
    public void LoadScene(int sceneIndex)
    {
        StartCoroutine(LoadSceneCo(sceneIndex));
    }
    IEnumerator LoadSceneCo(int sceneIndex)
    {
        // Looked up on every load because the main camera belongs to the current scene.
        pixelation = Camera.main.GetComponent<Pixelation>();
        // Stops a fade-in that is still running, so it cannot lift the overlay mid fade-out.
        if (fadeIn != null) StopCoroutine(fadeIn);
        blackImage.enabled = true;
        blackImage.color = new Color(0, 0, 0, 0);
        pixelation.enabled = true;
        // Blocks drop 468, 372, 276, 180, 84 over four steps while alpha climbs from 0 to 1 in 0.2
        // steps and volume falls by 0.8 in total, for example from 1 to 0.2.
        pixelation.BlockCount = 468;
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        blackImage.color = new Color(0, 0, 0, 0.2f);
        // Realtime waits keep the fade at 8 × 0.036 = 0.288 s whatever Time.timeScale is,
        // including 0.
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.4f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.6f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.8f);
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 1);
        yield return new WaitForSecondsRealtime(0.036f);
        // Loads with the overlay opaque and the volume lowered; the next scene's FadeIn call
        // restores both.
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Same fade as LoadSceneCo, then an extra 0.1 s (0.388 s in total) before an asynchronous load
    /// by index.
    /// </summary>
    IEnumerator LoadSceneAsynchCo(int sceneIndex)
    {
        pixelation = Camera.main.GetComponent<Pixelation>();
        if (fadeIn != null) StopCoroutine(fadeIn);
        blackImage.enabled = true;
        blackImage.color = new Color(0, 0, 0, 0);
        pixelation.enabled = true;
        pixelation.BlockCount = 468;
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        blackImage.color = new Color(0, 0, 0, 0.2f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.4f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.6f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.8f);
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 1);
        yield return new WaitForSecondsRealtime(0.036f);
        yield return new WaitForSecondsRealtime(0.1f);
        SceneManager.LoadSceneAsync(sceneIndex);
    }
    /// <summary>
    /// Entry point for the menu and bonus transitions; SceneManager can only load names that are in
    /// the build settings.
    /// </summary>
    public void LoadSceneByName(string sceneName)
    {
        StartCoroutine(LoadSceneByNameCo(sceneName));
    }
    /// <summary>
    /// Same sequence as LoadSceneAsynchCo, but loads by name.
    /// </summary>
    IEnumerator LoadSceneByNameCo(string sceneName)
    {
        pixelation = Camera.main.GetComponent<Pixelation>();
        if (fadeIn != null) StopCoroutine(fadeIn);
        blackImage.enabled = true;
        blackImage.color = new Color(0, 0, 0, 0);
        pixelation.enabled = true;
        pixelation.BlockCount = 468;
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        blackImage.color = new Color(0, 0, 0, 0.2f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.4f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.6f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.8f);
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 1);
        yield return new WaitForSecondsRealtime(0.036f);
        yield return new WaitForSecondsRealtime(0.1f);
        SceneManager.LoadSceneAsync(sceneName);
    }
    /// <summary>
    /// Identical to LoadSceneByNameCo.
    /// </summary>
    IEnumerator LoadSceneByNameAsynchCo(string sceneName)
    {
        pixelation = Camera.main.GetComponent<Pixelation>();
        if (fadeIn != null) StopCoroutine(fadeIn);
        blackImage.enabled = true;
        blackImage.color = new Color(0, 0, 0, 0);
        pixelation.enabled = true;
        pixelation.BlockCount = 468;
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        blackImage.color = new Color(0, 0, 0, 0.2f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.4f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.6f);
        yield return new WaitForSecondsRealtime(0.036f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 96;
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 0.8f);
        yield return new WaitForSecondsRealtime(0.036f);
        blackImage.color = new Color(0, 0, 0, 1);
        yield return new WaitForSecondsRealtime(0.036f);
        yield return new WaitForSecondsRealtime(0.1f);
        SceneManager.LoadSceneAsync(sceneName);
    }

    /// <summary>
    /// Called by each new scene, as GameOver.Start does; storing the enumerator lets the load
    /// coroutines and FadeOut stop it.
    /// </summary>
    public void FadeIn()
    {
        fadeIn = FadeInCo();
        StartCoroutine(fadeIn);
    }
    IEnumerator FadeInCo()
    {
        // Waits one frame before fetching Camera.main and touching the overlay.
        yield return null;
        pixelation = Camera.main.GetComponent<Pixelation>();
        blackImage.enabled = true;
        pixelation.enabled = true;
        // Reverses the load fade: blocks rise from 0 to 320 in steps of 64 and alpha falls from 1
        // to 0, over 8 × 0.02 = 0.16 s.
        pixelation.BlockCount = 0;
        blackImage.color = new Color(0, 0, 0, 1);
        AudioListener.volume += 0.2f;
        pixelation.BlockCount += 64;
        blackImage.color = new Color(0, 0, 0, 0.8f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume += 0.2f;
        pixelation.BlockCount += 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0.6f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume += 0.2f;
        pixelation.BlockCount += 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0.4f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume += 0.2f;
        pixelation.BlockCount += 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0.2f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume += 0.2f;
        pixelation.BlockCount += 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0f);
        // Volume is set to 1 outright rather than built from the +0.2 steps, and both effects are
        // switched off so the scene renders unfiltered.
        AudioListener.volume = 1;
        pixelation.enabled = false;
        blackImage.enabled = false;
    }

    /// <summary>
    /// Fades to black without loading anything; the overlay stays opaque until FadeIn is called.
    /// </summary>
    public void FadeOut()
    {
        if (fadeIn != null) StopCoroutine(fadeIn);
        StartCoroutine(FadeOutCo());
    }
    IEnumerator FadeOutCo()
    {
        blackImage.enabled = true;
        // Precondition: pixelation must already be cached by an earlier load or fade-in, because
        // the camera is not looked up here.
        pixelation.enabled = true;
        // Blocks go from 480 to 160 in five steps of 64 and volume drops by 1.0 in total, over
        // 0.16 s.
        pixelation.BlockCount = 480;
        blackImage.color = new Color(0, 0, 0, 0);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 64;
        blackImage.color = new Color(0, 0, 0, 0.2f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0.4f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0.6f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 0.8f);
        yield return new WaitForSecondsRealtime(0.02f);
        AudioListener.volume -= 0.2f;
        pixelation.BlockCount -= 64;
        yield return new WaitForSecondsRealtime(0.02f);
        blackImage.color = new Color(0, 0, 0, 1);
    }

    public void LoadLanguageSettings()
    {
        // GetInt returns 0 for a missing key, which selects English.
        currentGameLanguage = PlayerPrefs.GetInt("gameLanguage");
    }
    public void SaveLanguageSetting(int languageIndex)
    {
        // Writing this key is what lets later launches skip straight to the main menu in Awake.
        PlayerPrefs.SetInt("gameLanguage", languageIndex);
        currentGameLanguage = languageIndex;
    }

    /// <summary>
    /// Asks Android's UiModeManager, through the Java bridge, for the current mode type, and turns
    /// touch controls off only when it equals the television type.
    /// </summary>
    public void SetTouchScreenSettings()
    {
        // To check if the device is an AndroidTV or not

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass context = new AndroidJavaClass("android.content.Context");
        AndroidJavaObject UI_MODE_SERVICE = context.GetStatic<AndroidJavaObject>("UI_MODE_SERVICE");
        AndroidJavaObject uiModeManager =
            currentActivity.Call<AndroidJavaObject>("getSystemService", UI_MODE_SERVICE);
        int modeType = uiModeManager.Call<int>("getCurrentModeType");
        AndroidJavaClass configuration = new AndroidJavaClass("android.content.res.Configuration");
        int UI_MODE_TYPE_TELEVISION = configuration.GetStatic<int>("UI_MODE_TYPE_TELEVISION");
        if (UI_MODE_TYPE_TELEVISION == modeType)
        {
            Debug.Log("AndroidTV device");
            SaveTouchScreenSettings(false);
        }
        else
        {
            Debug.Log("This is NOT an AndroidTV device");
            SaveTouchScreenSettings(true);
        }
    }
    public void SaveTouchScreenSettings(bool touchScreenOn)
    {
        // Stored as 1 or 0 because PlayerPrefs has no bool type; the key's presence is what Awake
        // checks.
        if (touchScreenOn)
            PlayerPrefs.SetInt("touchScreenSettings", 1);
        else PlayerPrefs.SetInt("touchScreenSettings", 0);
        touchSceenControls = touchScreenOn;
    }

    public void LoadProgress()
    {
        // Missing keys read as 0, so counters start at 0 and flags at false; totalGameTime is read
        // separately by LoadTime.
        currentCoins = PlayerPrefs.GetInt("currentCoins");
        totalCoins = PlayerPrefs.GetInt("totalCoins");
        currentLives = PlayerPrefs.GetInt("currentLives");
        currentWeapon = PlayerPrefs.GetInt("currentWeapon");
        for (int i = 0; i < unlockedLevels.Length; i++)
        {
            // Keys are the array name plus the index, for example unlockedLevels5 for level 5.
            if (PlayerPrefs.GetInt("unlockedLevels" + i) == 1)
            {
                unlockedLevels[i] = true;
            }
            else unlockedLevels[i] = false;

            if (PlayerPrefs.GetInt("sigiFoundInLevels" + i) == 1)
            {
                sigiFoundInLevels[i] = true;
            }
            else sigiFoundInLevels[i] = false;

            if (PlayerPrefs.GetInt("cavesFound" + i) == 1)
            {
                cavesFound[i] = true;
            }
            else cavesFound[i] = false;
        }
        lastPlayedLevel = PlayerPrefs.GetInt("lastPlayedLevel");

        if (PlayerPrefs.GetInt("gameOver") == 1)
        {
            gameOver = true;
        }
        else gameOver = false;

        if (PlayerPrefs.GetInt("grailFound") == 1)
        {
            grailFound = true;
        }
        else grailFound = false;

        if (PlayerPrefs.GetInt("crossFound") == 1)
        {
            crossFound = true;
        }
        else crossFound = false;

        if (PlayerPrefs.GetInt("crownFound") == 1)
        {
            crownFound = true;
        }
        else crownFound = false;

        if (PlayerPrefs.GetInt("appleEaten") == 1)
        {
            appleEaten = true;
        }
        else appleEaten = false;

        if (PlayerPrefs.GetInt("goldenLadyFound") == 1)
        {
            goldenLadyFound = true;
        }
        else goldenLadyFound = false;
    }
    public void SaveProgress()
    {
        // Must mirror LoadProgress key for key; a field added to one needs the same key in the
        // other.
        PlayerPrefs.SetInt("currentCoins", currentCoins);
        PlayerPrefs.SetInt("totalCoins", totalCoins);
        PlayerPrefs.SetInt("currentLives", currentLives);
        PlayerPrefs.SetInt("currentWeapon", currentWeapon);
        for (int i = 0; i < unlockedLevels.Length; i++)
        {
            if (unlockedLevels[i])
            {
                PlayerPrefs.SetInt("unlockedLevels" + i, 1);
            }
            else PlayerPrefs.SetInt("unlockedLevels" + i, 0);

            if (sigiFoundInLevels[i])
            {
                PlayerPrefs.SetInt("sigiFoundInLevels" + i, 1);
            }
            else PlayerPrefs.SetInt("sigiFoundInLevels" + i, 0);

            if (cavesFound[i])
            {
                PlayerPrefs.SetInt("cavesFound" + i, 1);
            }
            else PlayerPrefs.SetInt("cavesFound" + i, 0);
        }
        PlayerPrefs.SetInt("lastPlayedLevel", lastPlayedLevel);

        if (gameOver)
        {
            PlayerPrefs.SetInt("gameOver", 1);
        }
        else PlayerPrefs.SetInt("gameOver", 0);

        if (grailFound)
        {
            PlayerPrefs.SetInt("grailFound", 1);
        }
        else PlayerPrefs.SetInt("grailFound", 0);

        if (crossFound)
        {
            PlayerPrefs.SetInt("crossFound", 1);
        }
        else PlayerPrefs.SetInt("crossFound", 0);

        if (crownFound)
        {
            PlayerPrefs.SetInt("crownFound", 1);
        }
        else PlayerPrefs.SetInt("crownFound", 0);

        if (appleEaten)
        {
            PlayerPrefs.SetInt("appleEaten", 1);
        }
        else PlayerPrefs.SetInt("appleEaten", 0);

        if (goldenLadyFound)
        {
            PlayerPrefs.SetInt("goldenLadyFound", 1);
        }
        else PlayerPrefs.SetInt("goldenLadyFound", 0);
    }

    public void LoadTime()
    {
        totalGameTime = PlayerPrefs.GetFloat("totalGameTime");
    }
    public void SaveTime()
    {
        // Adds the current level's play time minus pauses to the total: 120 s since load with 15 s
        // paused adds 105 s. Time.timeSinceLevelLoad restarts on each load, so this runs before
        // every bonus transition.
        totalGameTime += Time.timeSinceLevelLoad - levelPauseTime;
        PlayerPrefs.SetFloat("totalGameTime", totalGameTime);
    }
    public void LoadHighScore()
    {
        bestScore = PlayerPrefs.GetInt("bestScore");
        bestScoreTime = PlayerPrefs.GetFloat("bestScoreTime");
    }
    public void SaveHighScore()
    {
        Debug.Log("Highscore to check if best = " + finalScore);
        // Only a strictly higher finalScore replaces the record, so a tie keeps the older time;
        // both keys are written on every call.
        if (finalScore > bestScore)
        {
            bestScore = finalScore;
            bestScoreTime = totalGameTime;
            Debug.Log("Saved highscore = " + bestScore);
        }
        PlayerPrefs.SetInt("bestScore", bestScore);
        PlayerPrefs.SetFloat("bestScoreTime", bestScoreTime);
    }

    public void SetCollectedSigiLetters(int letterIndex)
    {
        // letterIndex must be 0 to 3; allSigisFound turns true once all four are set and is
        // cleared only by ResetLevelData.
        sigi[letterIndex] = true;
        if (sigi[0] && sigi[1] && sigi[2] && sigi[3])
        {
            allSigisFound = true;
        }
    }

    public void ResetLevelData()
    {
        // Per-level reset: clears the letters and bonus flags, restores 3 health, zeroes the pause
        // time and picks a new time of day.
        for (int i = 0; i < sigi.Length; i++)
        {
            sigi[i] = false;
        }
        allSigisFound = false;
        fromBonusLevel = false;
        caveFoundInCurrentLevel = false;
        objectsCanBeTracked = true;
        currentHealth = 3;
        levelPauseTime = 0;
        SetDayTime();
    }
    public void SetDayTime()
    {
        // Rerolls until the result differs from the current value; the int overload excludes 3, so
        // from dayTime 1 a roll of 1 recurses and a roll of 2 is kept.
        int newIndex = Random.Range(0, 3);
        if (newIndex == dayTime)
        {
            SetDayTime();
            return;
        }
        else dayTime = newIndex;
    }

    /// <summary>
    /// The bonus scene name is the active scene's name plus "Bonus". ExitBonusLevel goes back to the
    /// level by dropping that suffix from nextSceneName.
    /// </summary>
    public void EnterBonusLevel()
    {
        // Tracking stays off while in the bonus scene; ResetLevelData turns it back on.
        objectsCanBeTracked = false;
        nextSceneName = SceneManager.GetActiveScene().name + "Bonus";
        SaveTime(); //Save the current in game time
        LoadSceneByName(nextSceneName);
    }
    public void EnterBonusLevelX()
    {
        objectsCanBeTracked = false;
        SaveTime();
        LoadSceneByName("LevelXBonus");
    }
    public void ExitBonusLevelX()
    {
        SaveTime();
        fromBonusLevel = false;
        // Sets the opposite pair of return flags to ExitBonusLevel, so the scene loaded next can
        // tell which exit was taken.
        fromBonusLevelX = true;
        LoadSceneByName("Level19Bonus"); //Back to the level
    }
    public void ExitBonusLevel()
    {
        SaveTime();
        // Only the current-level flag is set here; cavesFound is not updated in this class.
        caveFoundInCurrentLevel = true;
        fromBonusLevel = true;
        fromBonusLevelX = false;
        // Replace removes every "Bonus", so Level4Bonus becomes Level4; nextSceneName must still
        // hold the name set by EnterBonusLevel.
        LoadSceneByName(nextSceneName.Replace("Bonus", "")); //Back to the level
    }

    public void FoundHolyGrail()
    {
        // Each collectible method only raises its flag; SaveProgress is what persists it.
        grailFound = true;
        Debug.Log("FoundHolyGrail");
    }
    public void FoundHolyCross()
    {
        crossFound = true;
        Debug.Log("FoundHolyCross");
    }
    public void FoundHolyCrown()
    {
        crownFound = true;
        Debug.Log("FoundHolyCrown");
    }
    public void EatAnApple()
    {
        appleEaten = true;
        Debug.Log("EatAnApple");
    }
    public void FoundGoldenLady()
    {
        goldenLadyFound = true;
        Debug.Log("FoundGoldenLady");
    }
    private void OnApplicationQuit()
    {
        // Only progress is saved on quit; time and high score are written by their own calls.
        SaveProgress();
    }
}
