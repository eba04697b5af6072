/*
 * Fills a UI text once at start with the entry of textToDisplay chosen by the level manager's
 * active language, so the array needs one string per language index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignText : MonoBehaviour {

    private LevelManager theLevelManager;

    public Text theTextfield;
    public string[] textToDisplay;

	// Use this for initialization
	void Start () {
        theLevelManager = FindObjectOfType<LevelManager>();
        DisplayText();
	}
	
	void DisplayText()
    {
        string textForThisLanguage = textToDisplay[theLevelManager.activeLanguage];
        theTextfield.text = textForThisLanguage;
    }
}
