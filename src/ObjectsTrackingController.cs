using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Remembers by name the level's objects that were destroyed or collected. It outlives the trip into
/// the bonus cave and back, so KillObjects can remove them again from the reloaded level; the
/// tracker of the next level takes its place.
/// </summary>
public class ObjectsTrackingController : MonoBehaviour
{
    public List<string> objectsToKill = new List<string>();
    public bool treasureFound;

    void Awake()
    {
        foreach (ObjectsTrackingController other in FindObjectsOfType<ObjectsTrackingController>())
        {
            if (other != this)
            {
                Destroy(other.gameObject);
            }
        }
        DontDestroyOnLoad(gameObject);
    }

    public void AddObjectsToList(string objectName)
    {
        objectsToKill.Add(objectName);
    }

    public void FoundTreasure()
    {
        treasureFound = true;
        Debug.Log("FoundTreasure");
    }

    public void KillObjects()
    {
        foreach (string objectName in objectsToKill)
        {
            GameObject objectToKill = GameObject.Find(objectName);
            if (objectToKill != null)
            {
                Destroy(objectToKill);
            }
        }
    }
}
