/*
 * Animates the alpha of this object's renderer material at speed units per second. FadeOut raises
 * alpha toward 1 and FadeIn lowers it toward 0. Each call only sets a flag, and Update does the
 * work each frame until alpha reaches the bound. At the default speed of 0.05, a full fade from 0
 * to 1 takes 20 seconds.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class fadeScript : MonoBehaviour
{
    private bool fadeOut;
    private bool fadeIn;
    public float speed = 0.05f;
    public GameObject fadeObj;

    public virtual void Start()
    {
    }

    public virtual void FadeOut()
    {
        fadeOut = true;
    }

    public virtual void FadeIn()
    {
        fadeIn = true;
    }

    public virtual void Update()
    {
        // The fadeIn and fadeOut flags are checked separately, so if both are set they each apply
        // a step in the same frame.
        if (fadeIn)
        {
            float alpha = this.renderer.material.color.a - speed * Time.deltaTime;
            Color color = this.renderer.material.color;
            color.a = alpha;
            this.renderer.material.color = color;
            // Clamping after the write keeps alpha in [0, 1]. This lets the a > 0 and a < 1 tests
            // below end the fade exactly at a bound.
            float clamped = Mathf.Clamp(this.renderer.material.color.a, 0, 1);
            color = this.renderer.material.color;
            color.a = clamped;
            this.renderer.material.color = color;
            if (!(this.renderer.material.color.a > 0))
                fadeIn = false;
        }
        if (fadeOut)
        {
            float alpha = this.renderer.material.color.a + speed * Time.deltaTime;
            Color color = this.renderer.material.color;
            color.a = alpha;
            this.renderer.material.color = color;
            float clamped = Mathf.Clamp(this.renderer.material.color.a, 0, 1);
            color = this.renderer.material.color;
            color.a = clamped;
            this.renderer.material.color = color;
            if (!(this.renderer.material.color.a < 1))
                fadeOut = false;
        }
    }
}
