/*
 * Slides the object along world x by speed units every physics step, so its drift follows the
 * fixed timestep rather than frame rate.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class cloudMove : MonoBehaviour
{
    public float speed = 0.01f;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        float x = transform.position.x + speed;
        Vector3 vector = transform.position;

        vector.x = x;

        // The position vector is a copy, so the changed x only takes effect once it is assigned
        // back.
        transform.position = vector;
    }
}
