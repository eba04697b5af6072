/*
 * Enemy that waits until the player enters its box trigger, then drives a separate spider body
 * leftward and keeps a holder of loose body parts on top of it. Once that body's rigidbody is no
 * longer present, it swaps in the body parts, spawns a particle burst and sometimes a coin, all
 * exactly once.
 */
using UnityEngine;

public class SpiderController : MonoBehaviour {

    public GameObject spiderToMove;
    public Rigidbody2D spiderToMoveRigidBody;

    public float moveSpeed;

    private bool active; // Lets the spider know to start moving or not

    private EnemyHealthController myHealth;

    public bool isAlive;

    public GameObject[] bodyParts;
    public GameObject partsHolder;
    public GameObject particleBlast;
    public GameObject coin;

	// Use this for initialization
	void Start () {
        isAlive = true;
        // Each spider gets a speed between 80% and 120% of the set value, so a group of spiders
        // doesn't move in lockstep.
        moveSpeed = moveSpeed * Random.Range(0.8f, 1.2f);
    }

    void FixedUpdate () {
		if (active)
        {
            // Unity treats a destroyed component as equal to null, so the else branch also covers
            // a body that has been destroyed.
            if (spiderToMoveRigidBody != null)
            {
                // Only x is set; keeping the current y lets gravity act normally.
                spiderToMoveRigidBody.velocity = new Vector3(-moveSpeed, spiderToMoveRigidBody.velocity.y, 0f);
                partsHolder.transform.position = spiderToMove.transform.position;
            }                
            else
            {
                EnableBodyParts();
            }
        }
	}

    void EnableBodyParts()
    {
        // Clearing active first stops FixedUpdate from calling this again on later steps.
        if (active)
        {
            active = false;

            for (int i = 0; i < bodyParts.Length; i++)
            {
                bodyParts[i].gameObject.SetActive(true);
                bodyParts[i].gameObject.transform.localScale = partsHolder.transform.localScale;
            }

            Instantiate(particleBlast, partsHolder.transform.position, Quaternion.Euler(new Vector3(0f, 0f, 154f)));

            // Integer Random.Range excludes the upper bound, giving 0 to 9, so values 0 and 1 make
            // a 20% coin chance.
            int coinPercent = Random.Range(0, 10);

            if (coinPercent < 2)
            {
                Instantiate(coin, partsHolder.transform.position + new Vector3(0f, 1f, 0f), partsHolder.transform.rotation);
            }
        }      
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "KillPlane")
        {
            Destroy(this.gameObject);
        }

        if (other.tag == "Player")
        {
            active = true;
            // Disabling the box collider stops the player from triggering activation again.
            this.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
