/*
 * Moves a first-person character controller each physics step. Input is read only while grounded,
 * so the horizontal direction carries on through a jump, and grounded is taken from the Below
 * collision flag.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public float speed = 6f;

	public float jumpSpeed = 8f;

	public float gravity = 20f;

	private Vector3 moveDirection = Vector3.zero;

	private bool grounded;

	public void FixedUpdate()
	{
		if (grounded)
		{
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
		}
		// Gravity builds up in y each step while airborne; on the ground it restarts from zero
		// when input is reread.
		moveDirection.y -= gravity * Time.deltaTime;
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		CollisionFlags collisionFlags = characterController.Move(moveDirection * Time.deltaTime);
		grounded = ((collisionFlags & CollisionFlags.Below) != 0);
	}

	public void Main()
	{
	}
}
