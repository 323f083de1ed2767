/*
 * Shows a tutorial object while the Player stays in this trigger and the house tied to teleTrigger
 * is not yet marked visited, and hides it otherwise or when the Player leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class showEnteringTutorial : MonoBehaviour
{
	public GameObject tutObject;

	public GameObject teleTrigger;

	public virtual void Start()
	{
		tutObject.active = false;
	}

	public virtual void OnTriggerStay(Collider collision)
	{
		// houseNum counts from one, so house 1 reads houseVisited[0].
		if (collision.gameObject.transform.name == "Player" && !((houseChecker)collision.GetComponent(typeof(houseChecker))).houseVisited[((houseTeleport)teleTrigger.GetComponent(typeof(houseTeleport))).houseNum - 1]) {
			tutObject.active = true;
		} else {
			tutObject.active = false;
		}
	}

	public virtual void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.transform.name == "Player")
		{
			tutObject.active = false;
		}
	}
}
