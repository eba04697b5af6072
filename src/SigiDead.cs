/*
 * Death effect that launches the dead sprite away from the player's facing and keeps flashing it.
 * Start copies the player's scale so the sprite faces the same way, then uses the sign of x to aim
 * both the burst and the spin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SigiDead : MonoBehaviour {

    private PlayerController thePlayer;
    private SpriteRenderer mySprite;
    private Rigidbody2D myRigidBody;
    public float burstForceX;
    public float burstForceY;
    public float rotationForce;

    // Use this for initialization
    void Start () {
        thePlayer = FindObjectOfType<PlayerController>();
        transform.localScale = thePlayer.transform.localScale;
        myRigidBody = GetComponent<Rigidbody2D>();
        // With localScale.x of 1 the horizontal velocity is -burstForceX, so the body flies
        // opposite to its facing; a flipped scale of -1 reverses both this push and the spin.
        myRigidBody.velocity = new Vector3(burstForceX * -transform.localScale.x, burstForceY, 0);
        myRigidBody.angularVelocity = rotationForce * transform.localScale.x;
        mySprite = GetComponent<SpriteRenderer>();
        StartCoroutine(SigiDeadFlashCo());
    }
	
	/// <summary>
	/// One cycle lasts 0.15 seconds: transparent, then opaque white, then red. It then starts a
	/// fresh copy of itself, so the flashing repeats for as long as the object lives.
	/// </summary>
	IEnumerator SigiDeadFlashCo()
    {
        yield return new WaitForSeconds(.05f);
        mySprite.color = new Color(1f, 1f, 1f, 0f);
        yield return new WaitForSeconds(.05f);
        mySprite.color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(.05f);
        mySprite.color = new Color(1f, 0f, 0f, 1f);
        StartCoroutine(SigiDeadFlashCo());
    }
}
