// Stand-in for the Standard Assets' CharacterMotor (which drives Unity's CharacterController):
// it walks its transform by inputMoveDirection at a walking speed, only while canControl.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	const float walkingSpeed = 4;
	public bool canControl = true;
	public Vector3 inputMoveDirection;

	public virtual void FixedUpdate()
	{
		if (canControl) transform.position = transform.position + inputMoveDirection * (walkingSpeed * Time.deltaTime);
	}
}
