/*
 * Turns inspector-set flags into one-off effects. isDiving is passed once to the Animator IsDiving
 * bool and then cleared, and isSplashing spawns a single splash particle at the spawner's position
 * and rotation.
 */
using System.Collections;
using UnityEngine;

public class MelusinaController : MonoBehaviour
{
    private Animator myAnim;

    public bool isDiving;

    public bool isSplashing;
    private int splashCount;

    public GameObject splashParticle;

    public Transform splashParticleSpawner;

    // Use this for initialization
    void Start()
    {
        myAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // This only ever sets the Animator bool to true; clearing the local flag keeps it from
        // being resent every frame.
        if (isDiving == true)
        {
            myAnim.SetBool("IsDiving", isDiving);
            isDiving = false;
        }

        // splashCount is never reset, so only the first isSplashing request in this object's life
        // spawns a particle. Later requests stay true and have no effect.
        if (isSplashing == true && splashCount == 0)
        {
            Splash();
            splashCount++;
        }
    }

    private void Splash()
    {
        Instantiate(splashParticle, splashParticleSpawner.transform.position, splashParticleSpawner.transform.rotation);
        isSplashing = false;
    }

    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
    }
}
