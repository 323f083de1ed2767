/*
 * Starts a house event when the player stands in this trigger and pushes up, but only for a house
 * the player's houseChecker has not yet marked visited.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class houseTeleport : MonoBehaviour
{
    public Transform teleLocation;
    public int houseNum;

    public virtual void OnTriggerStay(Collider collision)
    {
        // houseNum is 1-based. House 1 reads houseVisited[0].
        if (collision.transform.name == "Player" && !(Input.GetAxis("Vertical") <= 0) && (collision.GetComponent(typeof(houseChecker)) as houseChecker).houseVisited[houseNum - 1] == false)
            TeleportToHouse(collision);
    }

    /// <summary>
    /// The house is marked visited before the event starts, so staying in the trigger cannot
    /// restart it.
    /// </summary>
    public virtual void TeleportToHouse(Collider collision)
    {
        (collision.GetComponent(typeof(houseChecker)) as houseChecker).houseVisited[houseNum - 1] = true;
        (teleLocation.GetComponent(typeof(house)) as house).StartEvent();
    }
}
