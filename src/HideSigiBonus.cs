using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Hides the Sigi bonus holder and the bonus level entrance when the scene loads, and the
/// background planes in LevelSelect.
/// </summary>
public class HideSigiBonus : MonoBehaviour {

    private GameObject sigiBonusHolder;                             // Find the game object by name that we want to hide/disable
    private GameObject bonusEnter;                                  // Find the Bonuslevel Entrance openning animation and hides it at start. once you play and get to level select you will see the animation.
    private GameObject backGroundsPlanes;                           // Hide the back ground planes by default, so they look not so good while playing

    void Awake () {
        // GameObject.Find only sees active objects; both objects must exist and be active here or
        // SetActive throws.
        sigiBonusHolder = GameObject.Find("SigiHolder");
        sigiBonusHolder.SetActive(false);
		
        bonusEnter = GameObject.Find("BonusLevelEnter");
        bonusEnter.SetActive(false);
	}

    private void Start()
    {
        if(SceneManager.GetActiveScene().name == "LevelSelect")
            if(GameObject.Find("BackgroundPlanes") != null)
            {
                backGroundsPlanes = GameObject.Find("BackgroundPlanes");
                backGroundsPlanes.SetActive(false);
            }
    }
}
