using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Block that breaks after enough bullet hits from a close player and then drops its treasure.
/// </summary>
public class HiddenTreasure : MonoBehaviour {

	private PlayerController thePlayer;
	private CameraController theCamera;
	private float initialBloom;
	public int myHealth;										// Health of the hidden block
	private float distanceToPlayer;								// Distance from the block to the player
	public GameObject hiddenTreasureToSpawn;					// The gameobjeto to spawn where it is getting hit
	public GameObject particlesToSpawn;							// The particles that will spawn when the block is destroyed
	public GameObject hitParticles;								// Particles that will spawn when it is getting hit
	public Transform spawnTransform; 	
	public AudioSource openSound;								// The sound of the block being destroyed
	public AudioSource hitSound;								// The hit sound
	private bool broken;										// Set when the block breaks, as Destroy only takes effect at the end of the frame


	void Start () {
		theCamera = FindObjectOfType<CameraController>();
		thePlayer = FindObjectOfType<PlayerController>();
		StartCoroutine(DistanceToPlayerCo());
	}

	IEnumerator DistanceToPlayerCo(){							// Check the distance of the player to the object
		// Refreshed every 0.5 seconds, so the range check below can lag the player's real position
		// by up to that long.
		distanceToPlayer = Vector2.Distance (thePlayer.transform.position, transform.position);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (DistanceToPlayerCo ());
	}

	private void OnTriggerEnter2D(Collider2D other) {
		// Hits are only counted while the player was within 7 units at the last distance check, so
		// shots from afar do no damage.
		if (other.tag == "Bullet" && distanceToPlayer < 7 && !broken) { // If its hit by a bullet and it's at a distance of less than 7 units
			Instantiate (hitParticles, spawnTransform.position, spawnTransform.rotation);
			hitSound.Play ();
			// Each bullet removes one point of health regardless of its type; a block starting at
			// 0 or below breaks on the first counted hit.
			myHealth -= 1; // Lower its health by the bullet damage
			if (myHealth <= 0) { // If the block is at 0 health spawn the treasure
				SpawnTreasure ();
			}
		}
	}

	void SpawnTreasure(){										// Spawns the treasure and destroys the box
		broken = true;
		theCamera.Screenshake (0.2f);
		openSound.Play ();
		Instantiate (particlesToSpawn, spawnTransform.position, spawnTransform.rotation);
		Instantiate (hiddenTreasureToSpawn, spawnTransform.position, spawnTransform.rotation);
		// The small shake is followed immediately by a full-strength shake in the same frame.
		theCamera.Screenshake (1f);
		Destroy (gameObject);
	}
}
