/*
 * Crossfades between two songs when the player enters the trigger. TriggerMusic unmutes
 * songToTrigger and sets fade. Update then moves the two volumes in opposite directions at speed
 * per second until songToTrigger reaches 0 or 1. The trigger flag flips each completed fade, so
 * entries alternate between fading the song in and fading it back out.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class musicTrigger : MonoBehaviour
{
    public GameObject songToTrigger;
    public GameObject songToFade;
    public float speed = 0.05f;
    private bool fade;
    private bool trigger;

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.name == "Player")
            TriggerMusic();
    }

    public virtual void TriggerMusic()
    {
        (songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).mute = false;
        fade = true;
    }

    public virtual void Update()
    {
        if (fade)
        {
            // While trigger is false, songToTrigger rises and songToFade falls. At the default
            // speed of 0.05, a full crossfade takes 20 seconds.
            if (!((songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume > 1) && !trigger)
            {
                (songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume += speed * Time.deltaTime;
                (songToFade.GetComponent(typeof(AudioSource)) as AudioSource).volume -= speed * Time.deltaTime;
            }
            else if (!((songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume < 0) && trigger)
            {
                (songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume -= speed * Time.deltaTime;
                (songToFade.GetComponent(typeof(AudioSource)) as AudioSource).volume += speed * Time.deltaTime;
            }
            (songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume = Mathf.Clamp((songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume, 0, 1);
            // Only songToTrigger is clamped and checked. This makes the end of a fade land exactly
            // on 0 or 1 so the equality test matches.
            if ((songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume == 0 || (songToTrigger.GetComponent(typeof(AudioSource)) as AudioSource).volume == 1)
            {
                trigger = !trigger;
                fade = false;
            }
        }
    }
}
