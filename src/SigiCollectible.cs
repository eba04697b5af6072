/*
 * Letter pickup that, once the player touches it, flies to its matching UI slot and then lights
 * that slot up. Start hides it when the game manager's sigi flag for myIndex is already set. The
 * trigger records the pickup and picks the target slot, then Update moves the letter each frame
 * until it arrives, swaps the slot's sprite, informs the level manager and destroys the letter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SigiCollectible : MonoBehaviour
{
    private GameManager gameManager;
    public int myIndex;
    private LevelManager theLevelManager;
    private GameObject sigiPlaceholder;
    private bool sigiTaken;
    public float collectSpeed;
    private AudioSource pickUpExtraSigi;

    // Use this for initialization
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        theLevelManager = FindObjectOfType<LevelManager>();
        pickUpExtraSigi = GetComponent<AudioSource>();

        // myIndex must be a valid index into gameManager.sigi.
        if (gameManager.sigi[myIndex])
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (sigiTaken)
        {
            // MoveTowards caps each step at collectSpeed times the frame time and never
            // overshoots. With collectSpeed 10 at 60 fps, the letter covers about 0.17 units per
            // frame.
            this.transform.position = Vector3.MoveTowards(this.transform.position, sigiPlaceholder.transform.position, collectSpeed * Time.deltaTime);

            // Vector2 distance ignores z, so only x and y need to come within 0.1.
            if (Vector2.Distance(this.transform.position,sigiPlaceholder.transform.position) < 0.1f)
            {
                sigiPlaceholder.GetComponent<Image>().sprite = sigiPlaceholder.GetComponent<SigiBonusUI>().bonusSprite;


                theLevelManager.UpdateSigiBonus(myIndex);
                Destroy(gameObject);
            }
        }
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            gameManager.SetCollectedSigiLetters(myIndex);

            // Indices 0 to 2 map to slots of the same number, and every other index, not just 3,
            // falls through to Sigi3.
            if (myIndex == 0)
            {
                sigiPlaceholder = GameObject.Find("Sigi0");
            }
            else if (myIndex == 1)
            {
                sigiPlaceholder = GameObject.Find("Sigi1");
            }
            else if (myIndex == 2)
            {
                sigiPlaceholder = GameObject.Find("Sigi2");
            }
            else
            {
                sigiPlaceholder = GameObject.Find("Sigi3");
            }

            sigiTaken = true;
            pickUpExtraSigi.Play();
        }
    }
}
