using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Detached plant head that beeps on its first collision, then grows its collider and explodes.
/// </summary>
public class GreenPlantHead : MonoBehaviour {

	public GameObject deathParticle;							// The particles that are gonna get spawned when killing this enemy
	public GameObject greenParticle;							// The green gore particles that are spawned too toghether with the death particle
    private ShakeCameraController theCameraShaker;				
    public CircleCollider2D myCollider;		

    public AudioSource beepSound;
    private bool exploding;

	void Start () {
        theCameraShaker = GetComponent<ShakeCameraController>();
    }

	private void OnCollisionEnter2D(Collision2D other){
		// Only the first collision starts the countdown; later bounces and the blast's own contacts
		// spawn nothing more.
		if (exploding) return;
		exploding = true;
		Instantiate(greenParticle, transform.position, transform.rotation);
		StartCoroutine (Destroy ());
	}

    IEnumerator Destroy()
    {
		beepSound.Play();
		yield return new WaitForSeconds(0.64f); // Wait until Beep ends
		// Switching to the Bullets layer lets the blast collide like a bullet, e.g. breaking
		// rocks.
		this.gameObject.layer = LayerMask.NameToLayer("Bullets"); // The head can break the rock (a grenade beep beep simulation)
        myCollider.radius = 2.4f; // Expand the radius
		yield return new WaitForSeconds(0.05f); // Wait until boom
		beepSound.Pause(); // Stop the sound
		theCameraShaker.ShakeCamera();
        Instantiate(deathParticle, transform.position, transform.rotation);
        Instantiate(greenParticle, transform.position, transform.rotation);
        beepSound.Stop();
        // Destroys the parent, so the head must be placed under a parent object.
        Destroy(transform.parent.gameObject);
    }
}
