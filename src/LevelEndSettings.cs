/*
 * When EndLevel is called, it writes progress to PlayerPrefs, copies it into the GameManager and
 * has that save, then loads levelToLoad. Both managers are found in Start, so EndLevel needs Start
 * to have run.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;

public class LevelEndSettings : MonoBehaviour
{

	public string levelToLoad;
	private LevelManager theLevelManager;
	private GameManager gameManager;
	
	// Use this for initialization
	void Start () {
		theLevelManager = FindObjectOfType<LevelManager> ();
		gameManager = FindObjectOfType<GameManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EndLevel()
	{
		PlayerPrefs.SetInt ("Coins", theLevelManager.coinCount);
		PlayerPrefs.SetInt ("Lives", theLevelManager.currentLives);

		// Keeps only the digits of the scene name, so "Level12" gives i = 12; a name without
		// digits leaves an empty string, which int.Parse rejects.
		string s = Regex.Replace (SceneManager.GetActiveScene ().name, "[^0-9]", string.Empty);
		int i = int.Parse (s);

		if (i == 0)
		{
			PlayerPrefs.SetInt ("Level0Done", 1);
		}
		PlayerPrefs.SetInt ("LastPlayedLevel", i);

		// From here i is the next level, so the example unlocks "Level13", and the GameManager
		// lines use i - 1 for the finished level.
		i = i + 1;
		PlayerPrefs.SetInt ("Level" + i, 1);

		PlayerPrefs.SetInt ("BonusCount", 0);
		for(int j = 0; j < 4; j++)
		{
			PlayerPrefs.SetInt("Sigi" + j, 0);
		}

		PlayerPrefs.SetInt ("CurrentDaytime", theLevelManager.dayTime);

		// The GameManager keeps the progress that the map and the next launch read, and saves it.
		gameManager.currentCoins = theLevelManager.coinCount;
		gameManager.currentLives = theLevelManager.currentLives;
		gameManager.lastPlayedLevel = i - 1;
		if (i < gameManager.unlockedLevels.Length)
			gameManager.unlockedLevels [i] = true;
		if (gameManager.allSigisFound)
			gameManager.sigiFoundInLevels [i - 1] = true;
		if (gameManager.caveFoundInCurrentLevel)
			gameManager.cavesFound [i - 1] = true;
		gameManager.SaveTime ();
		gameManager.SaveProgress ();

		SceneManager.LoadScene (levelToLoad);
	}
}
