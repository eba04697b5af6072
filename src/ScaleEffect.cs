using System.Collections;
using UnityEngine;

/// <summary>
/// Makes a HUD text pop: larger for scaleTime, then back to its own size.
/// </summary>
public class ScaleEffect : MonoBehaviour
{
    public float scaleFactor;
    public float scaleTime;
    private Vector3 normalScale;

    void Awake()
    {
        normalScale = transform.localScale;
    }

    public void ScaleUIText()
    {
        StartCoroutine(ScaleCo());
    }

    IEnumerator ScaleCo()
    {
        transform.localScale = normalScale * scaleFactor;
        yield return new WaitForSeconds(scaleTime);
        transform.localScale = normalScale;
    }
}
