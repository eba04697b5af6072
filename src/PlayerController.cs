using UnityEngine;

/// <summary>
/// The player's state that the level scripts read and set: control, respawn point, knock-back with
/// its invincible blinking, the dead-player effect and the active weapon.
/// </summary>
public class PlayerController : MonoBehaviour
{
    private GameManager gameManager;

    public bool canMove;
    public bool onPlatform;
    public Vector3 respawnPosition;

    public Rigidbody2D myRigidBody;
    public SpriteRenderer playerSprite;
    public Animator myAnimator;

    public GameObject thunder;
    public GameObject deadSigi;

    public bool flashActive;
    public float flashInterval;
    private float flashCounter;

    public bool invincible;
    public float invincibilityLength;
    private float invincibilityCounter;
    public float knockBackForce;
    public float knockBackLength;
    private float knockBackCounter;

    public bool isRespawning;

    public int activeWeapon;

    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        myRigidBody = GetComponent<Rigidbody2D>();
        playerSprite = GetComponent<SpriteRenderer>();
        myAnimator = GetComponent<Animator>();

        // The player comes back where he stood when the level started.
        respawnPosition = transform.position;
        activeWeapon = gameManager.currentWeapon;
        canMove = true;
    }

    void Update()
    {
        // While flashing, the sprite turns invisible and visible again every flashInterval.
        if (flashActive)
        {
            flashCounter += Time.deltaTime;
            float alpha = (int)(flashCounter / flashInterval) % 2 == 0 ? 0f : 1f;
            playerSprite.color = new Color(1f, 1f, 1f, alpha);
        }

        // The throw ends after knockBackLength, and the player stands again.
        if (knockBackCounter > 0)
        {
            knockBackCounter -= Time.deltaTime;
            if (knockBackCounter <= 0)
            {
                myRigidBody.velocity = Vector3.zero;
            }
        }

        if (invincibilityCounter > 0)
        {
            invincibilityCounter -= Time.deltaTime;
            if (invincibilityCounter <= 0)
            {
                invincible = false;
                flashActive = false;
                playerSprite.color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Throws the player back, away from where he faces, for knockBackLength, and keeps him
    /// invincible and blinking for invincibilityLength.
    /// </summary>
    public void KnockBack()
    {
        myRigidBody.velocity = new Vector3(-knockBackForce * transform.localScale.x, knockBackForce, 0f);
        knockBackCounter = knockBackLength;
        invincible = true;
        flashActive = true;
        invincibilityCounter = invincibilityLength;
    }

    /// <summary>
    /// Leaves the dead player where he stands. He stays respawning and invincible until the
    /// LevelManager's respawn clears both, so the knock-back timer is stopped here.
    /// </summary>
    public void SpawnDeadSigi()
    {
        Instantiate(deadSigi, transform.position, transform.rotation);
        isRespawning = true;
        invincible = true;
        invincibilityCounter = 0;
    }

    public void UpdateWeapon(int weaponType)
    {
        activeWeapon = weaponType;
        gameManager.currentWeapon = weaponType;
    }
}
