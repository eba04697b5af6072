/*
 * Jitters the object each frame by a random x/y offset of up to shakeAmount, while shakeAmount
 * shrinks by shakeDecay per second until it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShakeObject : MonoBehaviour {

    public float shakeAmount;
    private Vector3 shakeActive;
    public float shakeDecay;

    void Update()
    {
        if(shakeAmount > 0)
        {
            shakeActive = new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
            shakeAmount -= shakeDecay * Time.deltaTime;
            if(shakeAmount <= 0)
            {
                shakeActive = Vector3.zero;
            }
            transform.position += shakeActive;
        }
    }
}
