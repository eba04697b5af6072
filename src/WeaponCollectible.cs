/*
 * Pickup that, when the player touches it, passes its weaponType to the player controller's
 * UpdateWeapon and then destroys itself.
 */
using UnityEngine;

public class WeaponCollectible : MonoBehaviour {

    public int weaponType;
    private PlayerController thePlayer;

	// Use this for initialization
	void Start () {
        thePlayer = FindObjectOfType<PlayerController>();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            thePlayer.UpdateWeapon(weaponType);
            Destroy(this.gameObject);
        }
    }
}
