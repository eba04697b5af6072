/*
 * Trigger zone that, when the player enters, hands the speech line for the active language to the
 * level manager, calls its UpdateSpeechText and then destroys itself, so it fires only once.
 */
using UnityEngine;

public class SpeechTextContent : MonoBehaviour {

    private LevelManager theLevelManager;

    public string[] textToDisplay;

	// Use this for initialization
	void Start () {
        theLevelManager = FindObjectOfType<LevelManager>();
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            theLevelManager.textToDisplay = textToDisplay[theLevelManager.activeLanguage];
            theLevelManager.UpdateSpeechText();
            Destroy(this.gameObject);
        }
    }
}
