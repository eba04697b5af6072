using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plant that turns toward the player, spits bullets when close, and on being hit releases its head
/// and is destroyed.
/// </summary>
public class GreenPlantController : MonoBehaviour {

	private PlayerController thePlayer;
	private Animator myAnim;
	public GameObject theHead, bullet, spawnPosition, deathParticle,greenParticle;
	public float timeBetweenShots;									// Time between eacth spit
	public float shootFromDistance;									// At what distance it will start to spit
	private ShakeCameraController theCameraShaker;
	private AudioSource shootSound;
	private bool dead;													// Set on the killing hit, as Destroy only takes effect at the end of the frame


	void Start () {
		thePlayer = FindObjectOfType<PlayerController>();
		myAnim = GetComponent<Animator>();
		shootSound = GetComponent<AudioSource>();
		theCameraShaker = GetComponent<ShakeCameraController>();
		StartCoroutine(GreenPlantCo());
		StartCoroutine(GreenPlantSpit());
	}
		
	IEnumerator GreenPlantSpit(){ 															// Startet the cicle of spiting when the player is in shooting distance
		// Checked every 0.2 seconds while the player is out of range.
		if (Vector2.Distance(transform.position, thePlayer.transform.position) <= shootFromDistance) { 
			Spit (); 																		// Do the spit actions()
			yield return new WaitForSeconds (0.15f);
			Shoot (); 																		// Then shoot()
			// e.g. timeBetweenShots 2 waits 1.6 to 2.4 seconds before the next check.
			yield return new WaitForSeconds (timeBetweenShots * Random.Range (0.8f, 1.2f)); // Determinate the time between shots with a random timespan between that number
			StartCoroutine (GreenPlantSpit ()); 											// Restart the cycle
		} else {
			yield return new WaitForSeconds (0.2f);
			StartCoroutine (GreenPlantSpit ());
		}
	}

	/// <summary>
	/// Facing is refreshed only every 2 seconds, so a shot can go the wrong way right after the
	/// player crosses over.
	/// </summary>
	IEnumerator GreenPlantCo(){																// Select if he's on the right or left facing towards the player
		if (thePlayer.transform.position.x - transform.position.x < 0) {
			transform.localScale = new Vector3 (1f, 1f, 1f);
		} else {
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		}
		yield return new WaitForSeconds (2f);
		StartCoroutine (GreenPlantCo ()); // Restart the cycle
	}

	void Shoot(){																			// Shoot acyion
		GameObject newBullet = Instantiate (bullet, spawnPosition.transform.position, spawnPosition.transform.rotation);
		// Multiplying by the x scale of 1 or -1 sends the bullet toward the side the plant faces.
		newBullet.GetComponent<EnemyBullet> ().moveSpeed = newBullet.GetComponent<EnemyBullet> ().moveSpeed * transform.localScale.x;
	}

	void Spit(){
		myAnim.SetTrigger ("Shoot");
		shootSound.pitch = Random.Range (0.64f, 0.92f); // The pitch for the spit sound
		shootSound.Play ();
	}			
	private void OnTriggerEnter2D(Collider2D other) {
		if (!dead && (other.tag == "Bullet" || other.tag == "StompBox" || other.tag == "Rock")) { // With some specified tags the plants will kill itself
			dead = true;
			// The head is activated before this object is destroyed so it stays in the scene as
			// its own exploding piece.
			theHead.SetActive (true);
			Instantiate (greenParticle, transform.position, transform.rotation); // Instantiate the particles (Main plant)
			Instantiate (deathParticle, transform.position, transform.rotation); // (Head plant)
			theCameraShaker.ShakeCamera (); 
			Destroy (gameObject);
		}
	}
}
