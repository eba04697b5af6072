/*
 * Bouncy tire with two separate public actions. One plays the Bounce animation and switches to
 * Land half a second later; the other launches the tire straight up with a sound at a random
 * pitch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TireBounce : MonoBehaviour {
    private AudioSource bounceSound;
    private Animator myAnim;
    private Rigidbody2D myRigidBody;
    public float tireBounceForce;

	// Use this for initialization
	void Start () {
		myAnim = GetComponent<Animator>();
        myRigidBody = GetComponent<Rigidbody2D>();
        bounceSound = GetComponent<AudioSource>();
	}
	
    public void BounceTireAnim()
    {
        myAnim.SetTrigger("Bounce");
        StartCoroutine(BounceAnimCo());
    }

    public void BounceTire()
    {
        // x velocity is zeroed, so any sideways drift stops on each bounce.
        myRigidBody.velocity = new Vector3(0f, tireBounceForce, 0f);
        // A pitch between 1.3 and 1.6 varies the repeated sound.
        bounceSound.pitch = Random.Range(1.3f, 1.6f);
        bounceSound.Play();
    }

    IEnumerator BounceAnimCo()
    {
        yield return new WaitForSeconds(0.5f);
        myAnim.SetTrigger("Land");
    }
}
