/*
 * Starts the dialogue when the player, standing in this trigger, presses and then releases Jump.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(dialogueSystem))]
public class testDialogue : MonoBehaviour
{
    private dialogueSystem dialogueScript;
    private bool pressing;

    public virtual void Start()
    {
        dialogueScript = (dialogueSystem)this.GetComponent(typeof(dialogueSystem));
    }

    public virtual void OnTriggerStay(Collider collision)
    {
        if (collision.transform.name == "Player")
        {
            // pressing latches on the press. The dialogue starts on the later frame when the axis
            // reads exactly 0, which gives one start per press-and-release.
            if (!(Input.GetAxis("Jump") <= 0))
                pressing = true;
            if (pressing && Input.GetAxis("Jump") == 0)
            {
                dialogueScript.InitiateDialogue();
                pressing = false;
            }
        }
    }
}
