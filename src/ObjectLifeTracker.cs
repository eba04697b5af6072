/*
 * Reports a scene object's name to the ObjectsTrackingController when the object is destroyed or
 * when AddToObjectsTracker is called, and reports a treasure find for TreasureBox objects. Start
 * excludes runtime copies and any object whose tracking flag is off when it starts. Both report
 * paths check the flag and look for the controller again at call time. Enemy objects report their
 * parent's name instead of their own.
 */
using UnityEngine;

public class ObjectLifeTracker : MonoBehaviour
{
    private GameManager gameManager;

    private ObjectsTrackingController theTrackingController;

    private bool ignore;

    /// <summary>
    /// Finding the GameManager in Awake means it is set before Start and OnDestroy read it.
    /// </summary>
    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
    }
    void Start()
    {
        // Instantiate appends "(Clone)" to copies, so objects spawned at runtime are excluded
        // here.
        if (gameObject.name.Contains("Clone") || gameManager.objectsCanBeTracked == false)
        {
            ignore = true;
        }
    }

    void OnDestroy()
    {
        // OnDestroy runs for any destruction, including a scene unload, so the flag and the
        // controller are checked at this moment rather than at Start.
        if (ignore == false && gameManager.objectsCanBeTracked == true && FindObjectOfType<ObjectsTrackingController>() != null)
        {
            theTrackingController = FindObjectOfType<ObjectsTrackingController>();

            // These enemy names are checked in order and the first match wins. A match reports the
            // parent's name, so these objects need a parent; for example, an object named Bat
            // under a parent named CaveBats reports CaveBats. Any other object reports its own
            // name.
            if (transform.name.Contains("Zombie"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("Skeleton"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("Witch"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("Bat"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("GreenPlant"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("Snake"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("Spider"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else if (transform.name.Contains("Fish"))
            {
                theTrackingController.AddObjectsToList(transform.parent.name);
            }
            else
            {
                theTrackingController.AddObjectsToList(transform.name);
            }

        }

    }

    /// <summary>
    /// Reports this object's own name with the same checks as OnDestroy, and also calls
    /// FoundTreasure when the name contains TreasureBox. If a tracked object is destroyed after
    /// this call, OnDestroy reports it a second time.
    /// </summary>
    public void AddToObjectsTracker()
    {
        if (ignore == false && gameManager.objectsCanBeTracked == true && FindObjectOfType<ObjectsTrackingController>() != null)
        {
            theTrackingController = FindObjectOfType<ObjectsTrackingController>();

            theTrackingController.AddObjectsToList(transform.name);

            if (transform.name.Contains("TreasureBox"))
            {
                theTrackingController.FoundTreasure();
            }
        }
    }
}
