/*
 * Starts the Player's background transition while the Player stays inside this trigger and
 * vertical input is pushed upward.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class switchBackground : MonoBehaviour
{
    public virtual void OnTriggerStay(Collider collision)
    {
        // Checked on every physics step while the condition holds, so StartTransition can be
        // called many times.
        if (collision.transform.name == "Player" && !(Input.GetAxis("Vertical") <= 0))
            (collision.GetComponent(typeof(transitionBackground)) as transitionBackground).StartTransition();
    }

    public virtual void Update()
    {
    }
}
