/*
 * Drives one bonus icon in the lives UI. The icon shows bonusSprite once gameManager.sigi[myIndex]
 * is true. Start hides the icon if every sigi is already found. ActivateSigiFound plays a blink
 * sequence, waits a delay based on the index, and then sets all4SigisFound and fadeOut. Update
 * reads those flags, moves the icon onto the LivesText object while fading it, and then disables
 * it. Start assigns gameManager and myImage, so it must run before the public methods are called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SigiBonusUI : MonoBehaviour {
    GameManager gameManager;
    public int myIndex;
    private Image myImage;
    public Sprite bonusSprite;
    private bool all4SigisFound;
    private GameObject livesText;
    public int livesToGive;
    private LevelManager theLevelManager;
    public float collectSpeed;
    private AudioSource bonusSigi;
    private bool fadeOut;

    void Start() {
        gameManager = FindObjectOfType<GameManager>();
        // Each later index moves faster: with a base of 10, index 3 ends at 10 + 3×2 = 16.
        collectSpeed = collectSpeed + (myIndex * 2);
        theLevelManager = FindObjectOfType<LevelManager>();
        livesText = GameObject.Find("LivesText");
        myImage = GetComponent<Image>();
        bonusSigi = GetComponent<AudioSource>();
        UpdateMySprite();
        if (gameManager.allSigisFound == true) {
            gameObject.SetActive(false);
        }
    }
    void Update() {
        if (all4SigisFound == true) {
            transform.position = Vector3.MoveTowards(transform.position, livesText.transform.position, collectSpeed * Time.deltaTime);
            // MoveTowards returns the exact target once the remaining distance is within one step,
            // so this equality test does become true.
            if (transform.position == livesText.transform.position)
            {
                // Only the icon with index 3 adds lives, so the award comes from one icon and not
                // from each of them.
                if(myIndex == 3)
                {
                    theLevelManager.AddLives(livesToGive);
                }
                gameObject.SetActive(false);
            }
            if (fadeOut == true)
            {
                // This is called every frame during the move, and it fades the alpha to zero over
                // 0.3 seconds without waiting for arrival.
                myImage.CrossFadeAlpha(0f, 0.3f, false);
            }
        }
    }
    public void UpdateMySprite() {
        StartCoroutine(UpdateSigiSprite());
    }
    /// <summary>
    /// The sprite is checked at once, before the wait, so the 0.1-second yield has no effect on the
    /// result.
    /// </summary>
    IEnumerator UpdateSigiSprite() {
        if (gameManager.sigi[myIndex] == true) {
            myImage.sprite = bonusSprite;
        }
        yield return new WaitForSeconds(0.1f);
    }
    public void ActivateSigiFound() {
        StartCoroutine(MoveToLivesUI());
    }
    IEnumerator MoveToLivesUI() {
        transform.localScale = new Vector3(1.12f, 1.12f, 1.12f);
        yield return new WaitForSeconds(0.2f);
        myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 0f);
        yield return new WaitForSeconds(0.1f);
        myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 1f);
        yield return new WaitForSeconds(0.2f);
        myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 0f);
        yield return new WaitForSeconds(0.1f);
        myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 1f);
        yield return new WaitForSeconds(0.2f);
        transform.localScale = new Vector3(1f, 1f, 1f);
        myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 0f);
        yield return new WaitForSeconds(0.1f);
        myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 1f);
        // This staggers the departures: index 0 leaves at once and index 3 after 3 / 2.5 = 1.2
        // seconds.
        yield return new WaitForSeconds(myIndex / 2.5f);
        all4SigisFound = true;
        fadeOut = true;
        // The pitch is raised on top of its current value, for example by +1 at index 3. The
        // volume runs from 0.5 at index 0 up to 1.0 at index 3.
        bonusSigi.pitch += myIndex / 3f;
        bonusSigi.volume = 0.5f + (0.5f * (myIndex / 3f));
        bonusSigi.Play();
    }
}
