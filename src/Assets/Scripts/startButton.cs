/*
 * When clicked, starts the intro coroutine from the introSequence component on introObj, and the
 * clicked flag keeps it from starting again.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class startButton : MonoBehaviour
{
    public GameObject introObj;
    public bool clicked;

    public virtual void OnClick()
    {
        if (!clicked)
        {
            StartCoroutine((introObj.GetComponent(typeof(introSequence)) as introSequence).StartIntro());
            // Set only after the coroutine is started, so every later click is ignored.
            clicked = true;
        }
    }

    public virtual void Update()
    {
    }
}
