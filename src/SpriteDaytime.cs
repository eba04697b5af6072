/*
 * Chooses this object's sprite from mySprite, using the level manager's dayTime as the index. In
 * scenes whose name contains "Bonus" nothing is looked up, and the sprite stays as set in the
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpriteDaytime : MonoBehaviour {

    private SpriteRenderer theSpriteRenderer;
    public Sprite[] mySprite;
    private LevelManager theLevelManager;

    // Use this for initialization
    void Start () {
        if (!SceneManager.GetActiveScene().name.Contains("Bonus"))
        {
            theLevelManager = FindObjectOfType<LevelManager>();
            theSpriteRenderer = GetComponent<SpriteRenderer>();
            SetDaytimeSprite();
        }       
    }
	
    void SetDaytimeSprite()
    {
        theSpriteRenderer.sprite = mySprite[theLevelManager.dayTime];
    }
}
