using UnityEngine;

/// <summary>
/// An enemy's shot: it flies sideways at moveSpeed (a positive speed goes left) and hurts the player
/// it meets.
/// </summary>
public class EnemyBullet : MonoBehaviour
{
    public float moveSpeed;
    public int damageToGive;
    private LevelManager theLevelManager;

    void Start()
    {
        theLevelManager = FindObjectOfType<LevelManager>();
    }

    void Update()
    {
        transform.position += new Vector3(-moveSpeed * Time.deltaTime, 0f, 0f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            theLevelManager.HurtPlayer(-damageToGive);
            Destroy(gameObject);
        }
    }
}
