/*
 * Holds two three-slot flag arrays that start all false; nothing in this class reads or changes
 * them.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class houseChecker : MonoBehaviour
{
    public bool[] houseVisited;
    public bool[] monologueVisited;

    public houseChecker()
    {
        houseVisited = new bool[3];
        monologueVisited = new bool[3];
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
