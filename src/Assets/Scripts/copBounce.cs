/*
 * Makes the object bob vertically by flipping it between its starting height and a height lowered
 * by push. The time between flips is drawn again every frame.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class copBounce : MonoBehaviour
{
    public float defaultPos;
    public float push = 0.02f;
    public float rate = 0.3f;
    private float timer;
    private bool down;

    public virtual void Start()
    {
        // The starting height is captured once, so later bobbing always returns to this height.
        defaultPos = this.transform.position.y;
    }

    public virtual void Update()
    {
        // Rolled fresh each frame, so the flip fires on the first frame whose accumulated time
        // reaches that frame's roll, somewhere in 0.25–0.3 s with the defaults.
        float bounceTime = UnityEngine.Random.Range(0.25f, rate);
        if (down)
        {
            float y = defaultPos - push;
            Vector3 vector = this.transform.position;
            vector.y = y;
            this.transform.position = vector;
        }
        else
        {
            float y = defaultPos;
            Vector3 vector = this.transform.position;
            vector.y = y;
            this.transform.position = vector;
        }
        timer += Time.deltaTime;
        if (!(timer < bounceTime))
        {
            down = !down;
            timer = 0;
        }
    }
}
