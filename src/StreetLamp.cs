/*
 * Breakable lamp that reacts to the first bullet only. It shakes the camera, spawns two particle
 * effects, switches to the broken sprite, plays its sound, removes the glow and moves to the
 * Inactive layer. It then sways if it has an Animator and may drop a coin.
 */
using UnityEngine;

public class StreetLamp : MonoBehaviour {

    public Sprite brokenLamp;

    private SpriteRenderer theSpriteRenderer;

    private Animator myAnim;

    private bool dead;

    public GameObject particleBurst;
    public GameObject particleLamp; 

    public GameObject coin;
    public GameObject glow;

    private ShakeCameraController theCameraShaker;

    private AudioSource destroyLampSound;

	// Use this for initialization
	void Start () {
        theSpriteRenderer = GetComponent<SpriteRenderer>();
        theCameraShaker = GetComponent<ShakeCameraController>();
        destroyLampSound = GetComponent<AudioSource>();
        // The Animator is optional; without one, myAnim stays null and the sway step is skipped.
        if (GetComponent<Animator>() != null)
        {
            myAnim = GetComponent<Animator>();
        }
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet" && !dead)
        {
            theCameraShaker.ShakeCamera();
            Instantiate(particleBurst, transform.position, transform.rotation);
            Instantiate(particleLamp, transform.position, transform.rotation);
            theSpriteRenderer.sprite = brokenLamp;
            destroyLampSound.Play();
            // Once dead is set, every later bullet hit is ignored by the check above.
            dead = true;
            Destroy(glow);
            this.gameObject.layer = LayerMask.NameToLayer("Inactive");

            if (GetComponent<Animator>() != null)
            {
                myAnim.SetTrigger("Sway");
            }

            // Integer Random.Range gives 0 to 9, so a coin drops on 0 or 1, a 20% chance.
            int coinPercent = Random.Range(0, 10);

            if (coinPercent < 2)
            {
                Instantiate(coin, transform.position, transform.rotation);
            }
        }
    }
}
