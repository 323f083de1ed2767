/*
 * On Start, caches the characterInput component and the child GameObject named "Player Sprite".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(characterInput))]
public class playerSpriteManager : MonoBehaviour
{
    private characterInput playerInput;
    private GameObject playerSprite;

    public virtual void Start()
    {
        playerInput = (characterInput)this.GetComponent(typeof(characterInput));
        // Only direct children are searched. If several share the name, the last one wins. If none
        // match, playerSprite stays null.
        foreach (Transform child in this.transform)
        {
            if (child.name == "Player Sprite")
                playerSprite = child.gameObject;
        }
    }
}
