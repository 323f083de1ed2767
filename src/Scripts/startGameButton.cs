/*
 * Loads the scene named level1 when OnClick runs; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class startGameButton : MonoBehaviour
{
	public virtual void OnClick()
	{
		Application.LoadLevel("level1");
	}

	public virtual void Update()
	{
	}
}
