using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ghost that wanders between two points and hops to hover above the player, laughs when close and
/// shoots its candle when the player is ahead; on the GameOver scene it only wanders and hops.
/// </summary>
public class GhostController : MonoBehaviour {

	public GameObject ghostToMove;								// The ghost who is going to move
	public Transform leftPoint,rightPoint;						// The points where it's ghost will wander
	public float moveSpeed;										// The velocity of the horizontal movement (X)
	private float moveVelocity;									// Selects a velocity from its move speed
	public Rigidbody2D ghostToMoveRigidBody;					// The rigidbody of the ghost
	public bool movingRight;									// A boolean that will tell us if the ghost is moving right or left
	private PlayerController thePlayer;							
	private float minimumheight; 								// The minimum height to hover on the player Y - Axis to reach before jumping again
	public float jumpForce;										// The jump power on the Y-Axis
	private float distanceToPlayer;								// The distance to the player
	public AudioSource ghostSpookSound; 						// The sound that the ghost will emmit to spook the player
	private bool canSpook;										// A boolean that tells us if the ghost has already spooked the player and if he can do it again
	public float distanceToSpook;								// A distance to the player in units
	private AudioSource lightCandleSound;						// The sound that will get played when the ghost is lighting back his candle
	private bool canShoot;										// If the ghost has already shot in a determined time
	public float distanceToShoot;								// A distance to the player to start shooting
	public Transform shootSource;								// The point of instantation for the candle that will shoot
	public GameObject ghostBullet;								// The candle that will be calling out
	public Animator ghostAnim;									// The animator for the ghost 
	public Animator candleAnim;									// The animator for the candle 
	public GameObject candle;									// The candle gameobject
	public GameObject light;									// The light gameobject		
	public GameObject shootParticle;							// The particles that will activate when the candle is lighting back again to it's normal state
	public float canShootAfterSeconds;							// Will te ghost be able to shoot after the determined time?
	private bool isGameOver;									// Controller for the boss if it's the game over screen

	void Start () {
		// The scene name must match exactly; any other scene runs the full player-aware behaviour
		// and needs a PlayerController present.
		if (SceneManager.GetActiveScene().name == "GameOver") // If it's gameover only move between points
			isGameOver = true;
		// Speed varies by plus or minus 20%, e.g. moveSpeed 5 gives 4 to 6 units per second.
		moveVelocity = moveSpeed * Random.Range (0.8f, 1.2f);
		if (!isGameOver) {
			thePlayer = FindObjectOfType<PlayerController> ();
			// Half a unit above the player's height; dropping below it triggers the next hop.
			minimumheight = thePlayer.transform.position.y + 0.5f;
			canSpook = true;
			canShoot = true;
			lightCandleSound = GetComponent<AudioSource> ();
		} else
			minimumheight = transform.position.y; // If it's gameover start at the same height to jump again
		StartCoroutine (MainGhostCycleCo ());
	}

	/// <summary>
	/// Runs once per call and restarts itself after 0.1 seconds, so each step is a tick about ten
	/// times a second.
	/// </summary>
	IEnumerator MainGhostCycleCo(){
		if (!isGameOver) { // If it's not game over do normal behavior (hover on player)
			// distanceToPlayer is only updated at the end of a tick, so this check uses the
			// previous tick's value; on the first tick it is still 0.
			if (distanceToPlayer < distanceToShoot && canShoot) { // Checks the distance and other stuff
				if (ghostToMoveRigidBody.velocity.x < 0) { // If the ghost is facing left and the player is in front he will shoot
					if (ghostToMove.transform.position.x > thePlayer.transform.position.x) {
						canShoot = false; // So he won't be able to shoot again
						StartCoroutine (Fire ()); // Then fires (Method)
						// Zeroing velocity while canShoot is false keeps the movement block below
						// from pushing the ghost until ResetFire re-enables shooting.
						ghostToMoveRigidBody.velocity = Vector3.zero; // Stops the move until he shoots
					}
				}
			}
			if (distanceToPlayer < distanceToShoot && canShoot) // Same process but facing right
				if (ghostToMoveRigidBody.velocity.x > 0) {
					if (ghostToMove.transform.position.x < thePlayer.transform.position.x) {
						canShoot = false;
						StartCoroutine (Fire ());
						ghostToMoveRigidBody.velocity = Vector3.zero;
					}
				}
			// Horizontal patrol only runs while the ghost is not waiting to shoot.
			if (canShoot) {
				if (movingRight) { // Change velocity to move on the X - Axis and choose a minimum height to jump
					if (ghostToMove.transform.position.x > rightPoint.position.x) {
						movingRight = false;
						moveVelocity = moveSpeed * Random.Range (0.8f, 1.2f);
						minimumheight = thePlayer.transform.position.y + 0.5f;
					}
				}
				if (!movingRight) {
					if (ghostToMove.transform.position.x < leftPoint.position.x) {
						movingRight = true;
						moveVelocity = moveSpeed * Random.Range (0.8f, 1.2f);
						minimumheight = thePlayer.transform.position.y + 0.5f;
					}
				}
				if (movingRight) // Moves based on its points
					ghostToMoveRigidBody.velocity = new Vector3 (moveVelocity, ghostToMoveRigidBody.velocity.y);
				else
					ghostToMoveRigidBody.velocity = new Vector3 (-moveVelocity, ghostToMoveRigidBody.velocity.y);
				}
			}
		else { // If it's the gameover screen do the same thing but without the conditions
			if (movingRight) {
				if (ghostToMove.transform.position.x > rightPoint.position.x) {
					movingRight = false;
					moveVelocity = moveSpeed * Random.Range (0.8f, 1.2f);
				}
			}
			if (!movingRight) {
				if (ghostToMove.transform.position.x < leftPoint.position.x) {
					movingRight = true;
					moveVelocity = moveSpeed * Random.Range (0.8f, 1.2f);
				}
			}
			if (movingRight)
				ghostToMoveRigidBody.velocity = new Vector3 (moveVelocity, ghostToMoveRigidBody.velocity.y);
			else
				ghostToMoveRigidBody.velocity = new Vector3 (-moveVelocity, ghostToMoveRigidBody.velocity.y);
		}
		if (!isGameOver) {
			// Each hop's vertical speed ranges from 70% to 140% of jumpForce.
			if (ghostToMoveRigidBody.transform.position.y < minimumheight) { // If it's hovering and not gameover in case it will jump againt 
				ghostToMoveRigidBody.velocity = new Vector3 (ghostToMoveRigidBody.velocity.x, jumpForce * Random.Range (0.7f, 1.4f));
				minimumheight = thePlayer.transform.position.y + 0.5f;
			}
		} else 
			if (ghostToMoveRigidBody.transform.position.y < minimumheight) {
				ghostToMoveRigidBody.velocity = new Vector3 (ghostToMoveRigidBody.velocity.x, jumpForce * Random.Range (0.7f, 1.4f));
				moveVelocity = moveSpeed * Random.Range (0.8f, 1.2f);
			}
		// At zero horizontal velocity the previous facing is kept.
		if (ghostToMoveRigidBody.velocity.x > 0) // Change the facing according to his movement
			ghostToMove.transform.localScale = new Vector3 (1f, 1f, 1f);
		else
			if (ghostToMoveRigidBody.velocity.x < 0)
				ghostToMove.transform.localScale = new Vector3 (-1f, 1f, 1f);
		if (!isGameOver) { // Update the distance and spook the player when he is close
			distanceToPlayer = Vector2.Distance (ghostToMoveRigidBody.transform.position, thePlayer.transform.position);
			// canSpook stays false for 6 to 10 seconds after each laugh, set by ResetLaught.
			if (distanceToPlayer < distanceToSpook && canSpook) {
				canSpook = false;
				ghostSpookSound.pitch = Random.Range (1.4f, 1.6f);
				ghostSpookSound.Play ();
				StartCoroutine (ResetLaught ());
			}
		}
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (MainGhostCycleCo ()); // Restart the ciclye
	}
	IEnumerator ResetLaught(){ // Determine the time to spook again
		yield return new WaitForSeconds (Random.Range (6f, 10f));
		canSpook = true;
	}

	IEnumerator Fire() {
		yield return new WaitForSeconds (0.5f);
		if (thePlayer != null) {
			// The bullet only fires if, after the half-second windup, the ghost still faces the
			// player and is more than 2 units away; otherwise the shot is skipped but the cooldown
			// still runs.
			if (ghostToMove.transform.localScale.x < 0 && ghostToMove.transform.position.x > thePlayer.transform.position.x && distanceToPlayer > 2) { // If it's facing left and the player is in front and is 2 or more units away from the player
				ghostAnim.SetTrigger ("Shoot"); // Shoot animation
				candleAnim.SetTrigger ("Shoot"); // Candle shoot animation
				Instantiate (ghostBullet, shootSource.transform.position, shootSource.transform.rotation); // Instantiate the bullet with a rotation
				Instantiate (shootParticle, shootSource.transform.position, shootSource.transform.rotation); // Instantitae the particles on the shoot source position
				light.SetActive (false); // Hide the light
				candle.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f); // Turn off the candle
			} else
				if (ghostToMove.transform.localScale.x > 0 && ghostToMove.transform.position.x < thePlayer.transform.position.x && distanceToPlayer > 2) {
					ghostAnim.SetTrigger ("Shoot"); //  Same thing facing right
					candleAnim.SetTrigger ("Shoot");
					GameObject newBullet = Instantiate (ghostBullet, shootSource.transform.position, shootSource.transform.rotation);
					// The bullet prefab's own speed carries the left-facing direction, so it is
					// negated for a right-facing shot.
					newBullet.GetComponent<EnemyBullet> ().moveSpeed = -newBullet.GetComponent<EnemyBullet> ().moveSpeed; // Change the direction to the opposite
					Instantiate (shootParticle, shootSource.transform.position, shootSource.transform.rotation);
					light.SetActive (false);
					candle.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
				}
			// Only reached when the player exists; if the player is gone canShoot stays false and
			// the ghost stops patrolling.
			StartCoroutine (ResetFire ());
		}
	}

	IEnumerator ResetFire (){
		yield return new WaitForSeconds (canShootAfterSeconds * Random.Range (0.8f, 1.2f)); // Determinates the time to light up again and re-shoot
		Instantiate (shootParticle, shootSource.transform.position, shootSource.transform.rotation);
		candle.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		light.SetActive (true);
		lightCandleSound.Play ();
		canShoot = true;
	}
}
