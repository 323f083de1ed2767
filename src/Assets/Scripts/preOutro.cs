/*
 * Runs the dialogue that leads into the outro. When the player enters the trigger, input is
 * disabled and the dialogue starts. Update switches the NPC between Talk and Idle as letters tick,
 * the same way house does. When the dialogue finishes, TransitionToOutro fades the screen out,
 * waits 7 seconds, starts outroStart's StartOutro and fades back in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class preOutro : MonoBehaviour
{
    public GameObject fadeObj;
    public GameObject outroObj;
    public GameObject npc;
    private bool talkAnim;
    private dialogueSystem dialogue;
    private bool lastDone;
    private bool lastTalk;
    private bool lastDisplay;

    public virtual void Start()
    {
        // Cached so Update can read the dialogue flags each frame.
        dialogue = this.GetComponent(typeof(dialogueSystem)) as dialogueSystem;
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.name == "Player")
        {
            (collision.gameObject.GetComponent(typeof(characterInput)) as characterInput).DisableInput();
            (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).InitiateDialogue();
        }
    }

    public virtual void Update()
    {
        if (dialogue.tickingLetter)
            talkAnim = true;
        else
            talkAnim = false;
        if (lastTalk != talkAnim && talkAnim)
        {
            (npc.GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator).Play("Talk");
            print("Playing talk animation!");
        }
        else if (lastTalk != talkAnim && !talkAnim)
            (npc.GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator).Play("Idle");
        // Fires once on the frame dialogueDone turns true, because lastDone already holds true on
        // later frames.
        if (dialogue.dialogueDone && lastDone != dialogue.dialogueDone)
            StartCoroutine(TransitionToOutro());
        lastTalk = talkAnim;
        lastDisplay = dialogue.displayDialogue;
        lastDone = (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).dialogueDone;
    }

    public virtual IEnumerator TransitionToOutro()
    {
        (fadeObj.GetComponent(typeof(fadeScript)) as fadeScript).FadeOut();
        // The screen fades out at fadeScript's rate before the outro starts. At the default speed
        // of 0.05, 7 seconds reaches only about 0.35 alpha.
        yield return new WaitForSeconds(7);
        StartCoroutine((outroObj.GetComponent(typeof(outroStart)) as outroStart).StartOutro());
        (fadeObj.GetComponent(typeof(fadeScript)) as fadeScript).FadeIn();
    }
}
