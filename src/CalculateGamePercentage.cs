using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The completion score: the share, in whole percent, of the 21 levels' SIGI letter sets, the 21
/// caves and the five holy artefacts, apple and golden lady that were found.
/// </summary>
public class CalculateGamePercentage : MonoBehaviour
{
    private GameManager gameManager;
    public Text percentageText;

    public void CalculatePercentage()
    {
        gameManager = FindObjectOfType<GameManager>();
        bool[] extras = { gameManager.grailFound, gameManager.crossFound, gameManager.crownFound, gameManager.appleEaten, gameManager.goldenLadyFound };

        int found = 0;
        int total = gameManager.sigiFoundInLevels.Length + gameManager.cavesFound.Length + extras.Length;
        for (int i = 0; i < gameManager.sigiFoundInLevels.Length; i++)
        {
            if (gameManager.sigiFoundInLevels[i]) found++;
            if (gameManager.cavesFound[i]) found++;
        }
        foreach (bool extra in extras)
        {
            if (extra) found++;
        }

        gameManager.finalScore = found * 100 / total;
        gameManager.SaveHighScore();
        percentageText.text = gameManager.finalScore + "%";
    }
}
