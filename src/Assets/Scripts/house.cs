/*
 * Runs an indoor dialogue scene. StartEvent switches to the event camera, freezes the player and
 * starts the dialogue. Update then switches the NPC between its Talk and Idle animations as
 * letters tick. When the dialogue stops displaying, LeaveHouse hands control back.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(dialogueSystem))]
public class house : MonoBehaviour
{
    public Camera eventCam;
    public Camera playerCam;
    public GameObject player;
    public dialogueSystem dialogue;
    public GameObject npc;
    /// <summary>
    /// talkAnim mirrors tickingLetter. lastTalk and lastDisplay hold the previous frame's values,
    /// so each animation change and the exit fire only once per transition.
    /// </summary>
    private bool talkAnim;
    private bool lastTalk;
    private bool lastDisplay;

    public virtual void Start()
    {
        dialogue = this.GetComponent(typeof(dialogueSystem)) as dialogueSystem;
    }

    public virtual void StartEvent()
    {
        eventCam.enabled = true;
        (player.GetComponent(typeof(characterInput)) as characterInput).DisableInput();
        dialogue.InitiateDialogue();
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
        // Calls LeaveHouse only on the frame displayDialogue turns from true to false, not on
        // every frame it stays false.
        if (!dialogue.displayDialogue && lastDisplay != dialogue.displayDialogue)
            LeaveHouse();
        lastTalk = talkAnim;
        lastDisplay = dialogue.displayDialogue;
    }

    public virtual void LeaveHouse()
    {
        // Turning off the event camera restores the view to whatever camera renders otherwise.
        eventCam.enabled = false;
        (player.GetComponent(typeof(characterInput)) as characterInput).EnableInput();
    }
}
