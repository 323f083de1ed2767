/*
 * Spins the object about its local z axis by rotate degrees each rendered frame, so its speed
 * depends on frame rate.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class wheelRotate : MonoBehaviour
{
    public float rotate = 0.2f;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.Rotate(new Vector3(0, 0, rotate));
    }
}
