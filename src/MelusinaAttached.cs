/*
 * Keeps the attached character facing the player until Dive launches it into water. A coroutine
 * reruns every 0.3 seconds to set the Animator Left flag. Dive clears isAlive, so that loop keeps
 * running but stops turning the character, and launches the Rigidbody2D under gravity. Touching a
 * Water-tagged trigger removes it from the camera's targets, spawns a splash and plays music track
 * 1.
 */
using System.Collections;
using UnityEngine;

public class MelusinaAttached : MonoBehaviour
{
    private Animator myAnim;
    private Rigidbody2D myRigidBody;

    private CameraController theCamera;

    private PlayerController thePlayer;

    public bool isAlive;
    private bool lookLeft;

    public GameObject splash;

    private MusicController theMusicController;

    // Use this for initialization
    void Start()
    {
        myAnim = GetComponent<Animator>();
        myRigidBody = GetComponent<Rigidbody2D>();

        thePlayer = FindObjectOfType<PlayerController>();
        theCamera = FindObjectOfType<CameraController>();

        theMusicController = FindObjectOfType<MusicController>();

        isAlive = true;

        StartCoroutine(MelusinaCo());
    }

    IEnumerator MelusinaCo()
    {
        if (isAlive == true)
        {
            if (thePlayer != null)
            {
                // A positive difference means this object is right of the player, so it looks
                // left. Without a player, the previous direction is kept.
                if (transform.position.x - thePlayer.transform.position.x > 0)
                {
                    lookLeft = true;
                }
                else
                {
                    lookLeft = false;
                }
            }
            myAnim.SetBool("Left", lookLeft);
        }
        yield return new WaitForSeconds(0.3f);

        StartCoroutine(MelusinaCo());
    }

    public void Dive()
    {
        isAlive = false;

        myAnim.SetBool("Left", false);
        myAnim.SetTrigger("Dive");

        myRigidBody.gravityScale = 1f;
        // The Vector3 converts to a Vector2 launch of 8 right and 10 up, and gravityScale 1 then
        // pulls it down.
        myRigidBody.velocity = new Vector3(8f, 10f, 0f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Water")
        {
            theCamera.theCamera.RemoveCameraTarget(this.transform, 0);
            Instantiate(splash, this.transform.position, this.transform.rotation);


            // This value must be a valid index into MusicController.levelMusic; the track that was
            // playing is not stopped here.
            theMusicController.activeTrack = 1;
            theMusicController.PlayLevelMusic();
        }
    }
}
