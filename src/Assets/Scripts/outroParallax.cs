/*
 * Scrolls the object left at speed units per second. Once x drops to -4.8 or below, it jumps back
 * to 49.25 and scrolls again, which loops the parallax.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class outroParallax : MonoBehaviour
{
    public float speed = 0.01f;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Wrapping before the move means the frame that wraps still moves from 49.25.
        if (!(transform.position.x > -4.8f))
        {
            Vector3 vector = transform.position;

            vector.x = 49.25f;
            transform.position = vector;
        }
        float x = transform.position.x - speed * Time.deltaTime;
        Vector3 position = this.transform.position;
        position.x = x;
        this.transform.position = position;
    }
}
