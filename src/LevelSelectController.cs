/*
 * Moves a marker along the world-map level markers in theLevels and lets the player pick one to
 * load. currentLevelPosition indexes both theLevels and the GameManager's unlockedLevels.
 * SetTargets turns that index into the marker's left and right destinations, and a right move
 * stops in place before a locked level. Start places the marker at the last played level. After
 * one second, StartMovingCo lets Update take one automatic step toward the next unlocked level.
 * Fire or Jump, pressed while the marker has nearly reached its target, loads the scene numbered
 * currentLevelPosition + 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class LevelSelectController : MonoBehaviour
{
    PlayerActions playerActions;

    private GameManager gameManager;

    /// <summary>
    /// Map points in level order; index i must match unlockedLevels[i] and the scene loaded as i +
    /// 3.
    /// </summary>
    public Transform[] theLevels;

    private int lastPlayedLevel;
    private int currentLevelPosition;

    private Transform startPosition;

    private Transform target;
    private Transform nextTarget;
    private Transform previousTarget;

    private bool moveAtStart;

    private bool canMove;
    private bool moveToTarget;
    private bool moveToNextTarget;

    /// <summary>
    /// Factor for the per-frame Lerp. At 5 and 60 frames per second, the marker covers about 8% of
    /// the remaining distance each frame, so it slows down as it arrives.
    /// </summary>
    public float smoothing;
    /// <summary>
    /// Recomputed only while input is allowed; a level can be chosen when this is under 0.1 units.
    /// </summary>
    public float distanceToTarget;

    public GameObject tunnel;

    public GameObject pausePanel;

    public Text levelsText;
    public string textToDisplay;

    public Text coinText;
    public Text livesText;

    /// <summary>
    /// Within this class, set to true only by StartMovingCo and back to false when a level is
    /// chosen, so input is ignored for the first second and after a level has been picked.
    /// </summary>
    public bool playerCanClick;

    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
        // Level data is reset on arrival at the map.
        gameManager.ResetLevelData();
    }

    void Start()
    {
        if (gameManager.touchSceenControls)
        {
            FindObjectOfType<InControl.TouchManager>().controlsEnabled = true;
        }

        playerActions = new PlayerActions();
        playerActions.Up.AddDefaultBinding(Key.UpArrow);
        playerActions.Down.AddDefaultBinding(Key.DownArrow);
        playerActions.Left.AddDefaultBinding(Key.LeftArrow);
        playerActions.Right.AddDefaultBinding(Key.RightArrow);
        playerActions.Left.AddDefaultBinding(InputControlType.LeftStickLeft);
        playerActions.Right.AddDefaultBinding(InputControlType.LeftStickRight);
        playerActions.Up.AddDefaultBinding(InputControlType.LeftStickUp);
        playerActions.Down.AddDefaultBinding(InputControlType.LeftStickDown);
        playerActions.Left.AddDefaultBinding(InputControlType.DPadLeft);
        playerActions.Right.AddDefaultBinding(InputControlType.DPadRight);
        playerActions.Up.AddDefaultBinding(InputControlType.DPadUp);
        playerActions.Down.AddDefaultBinding(InputControlType.DPadDown);

        playerActions.Fire.AddDefaultBinding(Key.LeftControl);
        playerActions.Fire.AddDefaultBinding(Key.LeftCommand);
        playerActions.Fire.AddDefaultBinding(InputControlType.Action1);
        playerActions.Jump.AddDefaultBinding(Key.Space);
        playerActions.Jump.AddDefaultBinding(InputControlType.Action2);
        playerActions.Pause.AddDefaultBinding(Key.Escape);

       

        lastPlayedLevel = gameManager.lastPlayedLevel;

        currentLevelPosition = lastPlayedLevel;

        // Starts the marker on the last played level, so currentLevelPosition and the marker's
        // position agree before SetTargets runs.
        transform.position = theLevels[lastPlayedLevel].position;
        startPosition = transform;

        SetTargets();

        if (nextTarget != startPosition)
        {
            StartCoroutine(StartMovingCo());
        }

        else
        {
            canMove = true;
        }

        coinText.text = "" + gameManager.currentCoins;
        livesText.text = "x" + gameManager.currentLives;

        gameManager.FadeIn();
    }

    // Update is called once per frame
    void Update()
    {
        // One automatic step, run once: the marker heads to the target worked out in Start, and
        // the index moves ahead only if the next level is unlocked.
        if (moveAtStart)
        {
            target = nextTarget;
            moveToTarget = true;
            if (currentLevelPosition < gameManager.unlockedLevels.Length - 1)
            {
                if (gameManager.unlockedLevels[currentLevelPosition + 1])
                {
                    currentLevelPosition += 1;
                }
               
            }
            
            SetTargets();
            moveAtStart = false;
            canMove = true;
        }

        if (playerCanClick && canMove && !pausePanel.activeSelf)
        {
            if (playerActions.Left.WasPressed)
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);

                // At index 0, previousTarget is the current point, so pressing Left there only
                // turns the marker around.
                target = previousTarget;
                moveToTarget = true;
                if (currentLevelPosition != 0)
                {
                    currentLevelPosition -= 1;
                }
                SetTargets();
            }

            // At the last unlocked-level entry, Right is ignored. Before a locked level,
            // nextTarget is the current point, so the marker stays where it is.
            if (playerActions.Right.WasPressed && currentLevelPosition < gameManager.unlockedLevels.Length-1)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);

                target = nextTarget;
                moveToTarget = true;
                if (gameManager.unlockedLevels[currentLevelPosition + 1])
                {
                    if (currentLevelPosition < theLevels.Length - 1)
                    {
                        currentLevelPosition += 1;
                    }
                    
                }

                SetTargets();
                
            }

            if (target != null)
            {
                distanceToTarget = Vector2.Distance(transform.position, target.position);
            }

            if (playerCanClick && distanceToTarget < .1f && !pausePanel.activeSelf)
            {
                if (playerActions.Fire.IsPressed || playerActions.Jump.IsPressed)
                {
                    playerCanClick = false;
                    GetComponent<AudioSource>().Play();
                    // Scenes are loaded by number with an offset of 3, so map entry 0 loads 3 and
                    // entry 14 loads 17.
                    gameManager.LoadScene(currentLevelPosition + 3);
                }

            }

        }

       
        if (moveToTarget)
        {
            transform.position = Vector3.Lerp(transform.position, target.position, smoothing * Time.deltaTime);
        }

        // The tunnel is shown from index 15 up and hidden from 13 down. At exactly 14 it keeps its
        // current state.
        if(currentLevelPosition > 14)
        {
            tunnel.SetActive(true);
        }

        else if(currentLevelPosition < 14)
        {
            tunnel.SetActive(false);
        }
    }

    void SetTargets()
    {
        // At index 0, the previous target falls back to the current point, so there is never an
        // index of -1.
        if (currentLevelPosition != 0)
        {
            previousTarget = theLevels[currentLevelPosition - 1];
        }
        else
        {
            previousTarget = theLevels[currentLevelPosition];
        }
        
        // At the last entry, or before a locked level, the next target is the current level.
        if(currentLevelPosition < gameManager.unlockedLevels.Length - 1)
        {
            
            // Example: at index 2 with unlockedLevels[3] true, nextTarget becomes theLevels[3]. If
            // theLevels has no further entry, nextTarget keeps its earlier value.
            if (gameManager.unlockedLevels[currentLevelPosition + 1])
            {
                if (currentLevelPosition < theLevels.Length - 1)
                {
                    nextTarget = theLevels[currentLevelPosition + 1];
                }
            }

            else
            {
                nextTarget = theLevels[currentLevelPosition];
            }

        }
        else
        {
            nextTarget = theLevels[currentLevelPosition];
        }

        
    }

    IEnumerator StartMovingCo()
    {
        // Waits one scaled second before the automatic step and before input is accepted.
        yield return new WaitForSeconds(1f);
        moveAtStart = true;
        playerCanClick = true;
    }

    public void DestroyActions()
    {
        // Releases the action set built in Start.
        playerActions.Destroy();
    }

    public void UpdateLevelsText()
    {
        levelsText.text = textToDisplay;
    }


}
