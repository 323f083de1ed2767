/*
 * Moves the camera each physics step so the target settles at viewport point (0.375, 0.25),
 * measured at a distance of 32 units in front of the camera. SmoothDamp eases the motion over
 * dampTime seconds.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class smoothCamera : MonoBehaviour
{
    public float dampTime = 0.3f;
    /// <summary>
    /// SmoothDamp carries velocity across calls, so it must persist between steps.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    public Transform target;

    public virtual void FixedUpdate()
    {
        if (target)
        {
            // The offset is the world-space gap between the target and the chosen viewport point.
            // Adding it to the camera's position gives the spot where that point would cover the
            // target.
            Vector3 offset = target.position - this.camera.ViewportToWorldPoint(new Vector3(0.375f, 0.25f, 32));
            Vector3 destination = this.transform.position + offset;
            this.transform.position = Vector3.SmoothDamp(this.transform.position, destination, ref velocity, dampTime);
        }
    }
}
