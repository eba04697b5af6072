/*
 * Stomp hitbox attached under the player. Touching an enemy shakes the camera, spawns a particle
 * at the enemy, destroys the enemy and bounces the player upward.
 */
using UnityEngine;

public class StompEnemy : MonoBehaviour {

    private Rigidbody2D playerRigidBody;

    public float bounceForce;

    private ShakeCameraController theCameraShaker;

    public GameObject stompParticle;

    // Use this for initialization
    void Start () {
        // The rigidbody comes from the parent, so this object must be a child of the player body.
        playerRigidBody = transform.parent.GetComponent<Rigidbody2D>();
        theCameraShaker = GetComponent<ShakeCameraController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            theCameraShaker.ShakeCamera();
            Instantiate(stompParticle, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            // Horizontal speed is kept and vertical speed is replaced rather than added to, so
            // every stomp gives the same bounce height whatever the fall speed.
            playerRigidBody.velocity = new Vector3(playerRigidBody.velocity.x, bounceForce, 0f);
        }
    }
}
