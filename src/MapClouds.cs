/*
 * Scrolls one cloud leftward across the map and wraps it from x below -16 back to x = 16. Each
 * pass gets a fresh random speed of 0.8 to 1.2 times the inspector speed, divided by 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapClouds : MonoBehaviour
{

    public float speed;
    private float initialSpeed;

    void Start()
    {
        initialSpeed = speed;
        speed = (initialSpeed * Random.Range(0.8f, 1.2f) / 20f);
        StartCoroutine(MapCloudsCo());
    }

    /// <summary>
    /// Moves by speed once per step with no time scaling; a step happens every other frame. For
    /// example, a speed of 2 gives 0.08 to 0.12 units per step.
    /// </summary>
    IEnumerator MapCloudsCo()
    {
        yield return null;


        if (transform.position.x < -16f)
        {
            transform.position = new Vector3(16f, transform.position.y, 0);
            speed = (initialSpeed * Random.Range(0.8f, 1.2f) / 20f);
        }
        else
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, 0);
        }

        yield return null;
        StartCoroutine(MapCloudsCo());
    }
}
