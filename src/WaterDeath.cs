/*
 * On entering a Water trigger, spawns a splash effect at its position if one is set, then
 * deactivates its own object rather than destroying it.
 */
using UnityEngine;

public class WaterDeath : MonoBehaviour {
    public GameObject waterSplashParticles;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Water")
        {
            if (waterSplashParticles != null)
            {
                Instantiate(waterSplashParticles, transform.position, transform.rotation);
            }
            this.gameObject.SetActive(false);
        }
    }
}
