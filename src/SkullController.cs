/*
 * Runs a turret-like enemy. SkullCo checks every 0.25 seconds until the player is within
 * shootFromDistance. It then faces the player by flipping the x scale, plays the spit animation
 * and sound, and fires a bullet 0.2 seconds later. After a random pause of 1 to 1.8 seconds it
 * starts the check again. A hit from an object tagged Bullet or Rock reveals the head, the
 * particle and the tombstone, shakes the camera, and destroys the skull.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkullController : MonoBehaviour {
    private PlayerController thePlayer;
    private Animator myAnim;
    public GameObject theHead;
    public GameObject bullet;
    public GameObject spawnPosition;
    public GameObject deathParticle;
    public GameObject tombstoneMark;
    public float shootFromDistance;
    private bool isSpitting;
    private ShakeCameraController theCameraShaker;
    private AudioSource shootSound;
    private bool dead; // Set on the killing hit, as Destroy only takes effect at the end of the frame

    void Start () {
        thePlayer = FindObjectOfType<PlayerController>();
        myAnim = GetComponent<Animator>();
        shootSound = GetComponent<AudioSource>();
        theCameraShaker = GetComponent<ShakeCameraController>();
        StartCoroutine(SkullCo());
    }

    IEnumerator SkullCo() {
        // The distance is measured in 2D only, so any z difference is ignored.
        if (Vector2.Distance(transform.position, thePlayer.transform.position) <= shootFromDistance) {
            // Scale x is 1 when the player is to the left; -1 mirrors the skull so it faces right.
            if (thePlayer.transform.position.x - transform.position.x < 0)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            if (isSpitting == false) {
                Spit();
                yield return new WaitForSeconds(0.2f);
                Shoot();
                yield return new WaitForSeconds(Random.Range(1f, 1.8f));
                isSpitting = false;
                // Each pass starts a fresh coroutine instead of looping, and the current one ends
                // right afterwards.
                StartCoroutine(SkullCo());
            }
        } else {
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(SkullCo());
        }
    }
    void Shoot() {
        GameObject newBullet = Instantiate(bullet, spawnPosition.transform.position, spawnPosition.transform.rotation);
        // The x scale is 1 or -1, so multiplying by it reverses the bullet's speed to match the
        // facing direction.
        newBullet.GetComponent<EnemyBullet>().moveSpeed *= transform.localScale.x;
    }
    void Spit() {
        isSpitting = true;
        myAnim.SetTrigger("Shoot");
        shootSound.pitch = Random.Range(1.5f, 1.8f);
        shootSound.Play();
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (!dead && (other.tag == "Bullet" || other.tag == "Rock")) {
            dead = true;
            theHead.SetActive(true);
            Instantiate(deathParticle, transform.position, transform.rotation);
            tombstoneMark.SetActive(true);
            theCameraShaker.ShakeCamera();
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Unity calls OnDisable both on deactivation and on destruction, so the tombstone mark is
    /// shown either way.
    /// </summary>
    private void OnDisable() {
        tombstoneMark.SetActive(true);
    }
}
