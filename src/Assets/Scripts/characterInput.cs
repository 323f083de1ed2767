/*
 * Turns the horizontal input axis into a movement direction for the CharacterMotor on the same
 * object and records whether the player is walking or idle. Update runs every frame and overwrites
 * the motor's move direction each time. DisableInput and EnableInput only switch the motor's
 * canControl flag; they leave Update running.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterMotor))]
public class characterInput : MonoBehaviour
{
    public PlayerState currentState = PlayerState.Idle;
    private CharacterMotor motor;
    public Vector3 directionVector = Vector3.zero;

    public virtual void Awake()
    {
        motor = (CharacterMotor)this.GetComponent(typeof(CharacterMotor));
    }

    public virtual void Update()
    {
        directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
        if (directionVector != Vector3.zero)
        {
            // The vector is (x, 0, 0), so its magnitude is |x|. Dividing by it leaves a unit
            // vector, and scaling by the clamped magnitude squared gives sign(x)·x². For example,
            // an axis value of 0.5 becomes 0.25, and -1 stays -1.
            float magnitude = directionVector.magnitude;
            directionVector /= magnitude;
            magnitude = Mathf.Min(1, magnitude);
            magnitude *= magnitude;
            directionVector *= magnitude;
            currentState = PlayerState.Walking;
        }
        else
        {
            currentState = PlayerState.Idle;
        }
        // Rotating by the transform's rotation turns the local sideways direction into world space
        // before the motor reads it.
        motor.inputMoveDirection = transform.rotation * directionVector;
    }

    public virtual void DisableInput()
    {
        motor.canControl = false;
    }

    public virtual void EnableInput()
    {
        motor.canControl = true;
    }
}
