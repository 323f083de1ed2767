/*
 * Blinks a Light by toggling between an intensity of 1.35 and its starting intensity every
 * flickerRate seconds. With the default of 0.05, each state lasts about three frames at 60 fps.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class lightFlicker : MonoBehaviour
{
    public float flickerRate = 0.05f;
    private bool lightOff;
    private float defaultIntensity;
    private float lightTimer;

    public virtual void Start()
    {
        // The inspector intensity is saved so the light can return to it each time it toggles
        // back.
        defaultIntensity = (this.GetComponent(typeof(Light)) as Light).intensity;
    }

    public virtual void Update()
    {
        lightTimer += Time.deltaTime;
        if (!(lightTimer < flickerRate))
        {
            lightOff = !lightOff;
            lightTimer = 0;
        }
        if (lightOff)
            (this.GetComponent(typeof(Light)) as Light).intensity = 1.35f;
        else
            (this.GetComponent(typeof(Light)) as Light).intensity = defaultIntensity;
    }
}
