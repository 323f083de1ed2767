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
        Transform transform;
        IEnumerator enumerator = this.transform.GetEnumerator();
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Transform))
                current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Transform));
            transform = (Transform)current;
            if ((transform.transform.name) == "Player Sprite")
            {
                playerSprite = transform.gameObject;
                UnityRuntimeServices.Update(enumerator, transform);
            }
        }
    }
}
