using UnityEngine;

/// <summary>
/// Puts an object back where and how it was when the level started, once the player respawns.
/// </summary>
public class ResetOnRespawn : MonoBehaviour
{
    private Vector3 startPosition;
    private Quaternion startRotation;
    private Vector3 startScale;
    private Rigidbody2D myRigidBody;

    void Start()
    {
        startPosition = transform.position;
        startRotation = transform.rotation;
        startScale = transform.localScale;
        myRigidBody = GetComponent<Rigidbody2D>();
    }

    public void ResetGameObject()
    {
        transform.position = startPosition;
        transform.rotation = startRotation;
        transform.localScale = startScale;
        if (myRigidBody != null)
        {
            myRigidBody.velocity = Vector3.zero;
        }
    }
}
