using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;

public class LevelEndSettings : MonoBehaviour
{

	public string levelToLoad;
	private LevelManager theLevelManager;
	
	// Use this for initialization
	void Start () {
		theLevelManager = FindObjectOfType<LevelManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EndLevel()
	{
		PlayerPrefs.SetInt ("Coins", theLevelManager.coinCount);
		PlayerPrefs.SetInt ("Lives", theLevelManager.currentLives);

		// Keeps only the digits of the scene name, e.g. "Level3" gives 3; int.Parse throws when
		// the name has no digits.
		string s = Regex.Replace (SceneManager.GetActiveScene ().name, "[^0-9]", string.Empty);
		int i = int.Parse (s);

		if (i == 0)
		{
			PlayerPrefs.SetInt ("Level0Done", 1);
		}
		PlayerPrefs.SetInt ("LastPlayedLevel", i);

		// Unlocks the following level, so finishing level 3 sets "Level4" to 1.
		i = i + 1;
		PlayerPrefs.SetInt ("Level" + i, 1);

		PlayerPrefs.SetInt ("BonusCount", 0);
		// Clears the four per-level bonus flags Sigi0 to Sigi3.
		for(int j = 0; j < 4; j++)
		{
			PlayerPrefs.SetInt("Sigi" + j, 0);
		}

		PlayerPrefs.SetInt ("CurrentDaytime", theLevelManager.dayTime);

		// Every pref is written before LoadScene, since this object goes away with the scene.
		SceneManager.LoadScene (levelToLoad);
	}
}
