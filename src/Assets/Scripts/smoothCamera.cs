using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class smoothCamera : MonoBehaviour
{
    public float dampTime = 0.3f;
    private Vector3 velocity = Vector3.zero;
    public Transform target;

    public virtual void FixedUpdate()
    {
        if (target)
        {
            Vector3 vector2 = target.position - this.camera.ViewportToWorldPoint(new Vector3(0.375f, 0.25f, 32));
            Vector3 vector3 = this.transform.position + vector2;
            this.transform.position = Vector3.SmoothDamp(this.transform.position, vector3, ref velocity, dampTime);
        }
    }
}
