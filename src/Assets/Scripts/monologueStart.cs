/*
 * Plays a monologue the first time the player enters this trigger after the matching house has
 * been visited. The houseChecker on the entering object tracks both flags.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class monologueStart : MonoBehaviour
{
    public int monologueNum;

    public virtual void OnTriggerEnter(Collider collision)
    {
        // monologueNum is 1-based, like houseNum, and indexes both arrays. The monologue is marked
        // visited after starting, so it plays only once.
        if ((collision.gameObject.GetComponent(typeof(houseChecker)) as houseChecker).houseVisited[monologueNum - 1] && !(collision.gameObject.GetComponent(typeof(houseChecker)) as houseChecker).monologueVisited[monologueNum - 1])
        {
            (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).InitiateDialogue();
            (collision.gameObject.GetComponent(typeof(houseChecker)) as houseChecker).monologueVisited[monologueNum - 1] = true;
        }
    }

    public virtual void Update()
    {
    }
}
