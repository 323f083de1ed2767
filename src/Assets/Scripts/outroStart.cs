/*
 * Plays the ending. StartOutro enables the outro camera and starts the dialogue after 3.5 seconds.
 * When the dialogue finishes, ShowCredits fades the screen, shows the credits and ISR objects, and
 * reloads "level1" about 26.5 seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class outroStart : MonoBehaviour
{
    public Camera cam;
    public GameObject credits;
    public GameObject ISR;
    public GameObject fadeObj;
    private bool lastDone;

    public virtual IEnumerator StartOutro()
    {
        cam.enabled = true;
        yield return new WaitForSeconds(3.5f);
        (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).InitiateDialogue();
    }

    public virtual void Update()
    {
        // Starts ShowCredits only on the frame dialogueDone turns true, so the coroutine runs once
        // per completion.
        if (lastDone != (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).dialogueDone && (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).dialogueDone)
            StartCoroutine(ShowCredits());
        lastDone = (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).dialogueDone;
    }

    public virtual IEnumerator ShowCredits()
    {
        yield return new WaitForSeconds(1.5f);
        (fadeObj.GetComponent(typeof(fadeScript)) as fadeScript).FadeOut();
        (fadeObj.transform.parent.GetComponent(typeof(Camera)) as Camera).depth = 75;
        yield return new WaitForSeconds(5);
        NGUITools.SetActive(credits, true);
        NGUITools.SetActive(ISR, true);
        // Both objects fade to full alpha over 4 seconds after being activated.
        TweenAlpha.Begin(credits, 4f, 1);
        TweenAlpha.Begin(ISR, 4f, 1);
        yield return new WaitForSeconds(20);
        Application.LoadLevel("level1");
    }
}
