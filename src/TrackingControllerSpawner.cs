/*
 * At start, spawns one tracking controller at this object's position and rotation when the game
 * manager allows objects to be tracked.
 */
using UnityEngine;

public class TrackingControllerSpawner : MonoBehaviour {

    private GameManager gameManager;
    public GameObject trackingController;

    /// <summary>
    /// Awake runs before Start, so the game manager is already found when Start reads it.
    /// </summary>
    private void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    // Use this for initialization
    void Start () {
		if (gameManager.objectsCanBeTracked)
        {
            Instantiate(trackingController, this.transform.position, this.transform.rotation);
        }
	}
}
