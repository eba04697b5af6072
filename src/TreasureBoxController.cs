/*
 * Chest that must be shot several times before it opens. A bullet hit counts only while the box is
 * grounded and makes it hop and flash red; the hit that brings the counter to zero gives a triple
 * hop. The next collision after that opens the box, which spawns a weapon from the level's range,
 * random treasures and one health-dependent item, then registers the box with its
 * ObjectLifeTracker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreasureBoxController : MonoBehaviour {

    /// <summary>
    /// Counts down once per counted hit; reaching zero arms the opening for the next collision.
    /// </summary>
    public int hitsUntilOpen;
    public float jumpForce;
    public GameObject[] allTreasures;
    /// <summary>
    /// The loop spawns this value minus 2 random treasures, so the default of 3 gives one, besides
    /// the weapon and the health item.
    /// </summary>
    public int numberOfObjectsToSpawn = 3;
    private Rigidbody2D myRigidBody;
    
    public Sprite treasureBoxOpen;
    private SpriteRenderer theSpriteRenderer;
    private ShakeCameraController theCameraShaker;
    private AudioSource openTreasureSound;
    private LevelManager theLevelManager;
    private PlayerController thePlayer;

    public GameObject treasureParticles;

    public float flashLength;

    /// <summary>
    /// Cleared by a counted hit and set again by any collision, so a second bullet while airborne
    /// is ignored.
    /// </summary>
    public bool grounded;
    public AudioSource treasureHit;

	// Use this for initialization
	void Start () {
        theLevelManager = FindObjectOfType<LevelManager>();
        myRigidBody = GetComponent<Rigidbody2D>();
        theSpriteRenderer = GetComponent<SpriteRenderer>();
        theCameraShaker = GetComponent<ShakeCameraController>();
        openTreasureSound = GetComponent<AudioSource>();
        thePlayer = FindObjectOfType<PlayerController>();
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet" && grounded)
        {
            grounded = false;
            // Example: starting at 3, hits one and two hop with jumpForce, hit three hops with
            // triple force, and the landing after it opens the box.
            hitsUntilOpen -= 1;
            treasureHit.Play();

            if (hitsUntilOpen > 0)
            {
                myRigidBody.velocity = new Vector3(myRigidBody.velocity.x, jumpForce, 0f);
                theSpriteRenderer.color = new Color(1f, 0f, 0f, 1f);
                StartCoroutine(ResetColor());
            }
            else if (hitsUntilOpen == 0)
            {
                myRigidBody.velocity = new Vector3(myRigidBody.velocity.x, jumpForce * 3, 0f);
                theSpriteRenderer.color = new Color(1f, 0f, 0f, 1f);
                StartCoroutine(ResetColor());
            }

        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Any collision counts as landing, not only contact with the ground.
        grounded = true;

        if (hitsUntilOpen <= 0 && grounded)
        {
            SpawnTreasure();
        }
    }

    IEnumerator ResetColor()
    {
        yield return new WaitForSeconds(flashLength);
        theSpriteRenderer.color = new Color(1f, 1f, 1f, 1f);
    }

    void SpawnTreasure()
    {
        this.gameObject.layer = LayerMask.NameToLayer("Inactive");

        // Resetting the counter to 10 keeps later collisions from passing the <= 0 check and
        // opening the box again.
        hitsUntilOpen = 10;
        theSpriteRenderer.sprite = treasureBoxOpen;
        openTreasureSound.Play();
        theCameraShaker.ShakeCamera();

        Instantiate(treasureParticles, this.transform.position, this.transform.rotation);

        Vector3 treasureSpawnPosition = new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y + Random.Range(2f, 3.5f), 0f);

        // The max is raised by one because integer Random.Range excludes its upper bound, so every
        // weapon from min to max inclusive can appear.
        int weaponToSpawn = Random.Range(theLevelManager.minLevelWeapon, theLevelManager.maxLevelWeapon + 1);

        // No weapon drops when the roll equals the player's current weapon.
        if (weaponToSpawn != thePlayer.activeWeapon)
        {
            Instantiate(allTreasures[weaponToSpawn], treasureSpawnPosition, this.transform.rotation);
        }

        for (int i = 0; i < numberOfObjectsToSpawn - 2; i++)
        {
            Vector3 randomTreasurePosition = new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y + Random.Range(.5f, 3f), 0f);
            // Each of these draws comes from indices 5 to 14 of allTreasures.
            Instantiate(allTreasures[Random.Range(5, 15)], randomTreasurePosition, this.transform.rotation);
        }

        Vector3 randomHealthPosition = new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y + Random.Range(.5f, 3f), 0f);

        // Below 3 health the item comes from indices 13 to 19, otherwise from 5 to 8, so
        // allTreasures needs at least 20 entries.
        if (theLevelManager.currentHealth < 3)
        {
            Instantiate(allTreasures[Random.Range(13, 20)], randomHealthPosition, this.transform.rotation);
        } else
        {
            Instantiate(allTreasures[Random.Range(5, 9)], randomHealthPosition, this.transform.rotation);
        }        

        this.GetComponent<ObjectLifeTracker>().AddToObjectsTracker();
    }
}
