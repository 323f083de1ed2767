/*
 * Moves the object along z toward 250 when StartTransition is called.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class transitionBackground : MonoBehaviour
{
    private int innerPos = 250;
    private float speed = 0.05f;
    private bool transition;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Each StartTransition call allows a single Lerp step, because transition is cleared right
        // after it. At 60 fps, that step moves about 0.05 × 0.0167 ≈ 0.08% of the remaining
        // distance.
        if (this.transform.position.z != innerPos && transition)
        {
            this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, this.transform.position.y, innerPos), speed * Time.deltaTime);
            transition = false;
        }
    }

    public virtual void StartTransition()
    {
        transition = true;
    }
}
