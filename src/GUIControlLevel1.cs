/*
 * Draws on-screen buttons that walk a CharacterController in four directions and fire a pistol.
 * Each held direction button builds a unit vector in local space, converts it to world space,
 * scales it by speed and moves the controller by one frame's share of that. The Fire button plays
 * the GunFire animation and passes control to a Fire component's Update.
 */
using System;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class GUIControlLevel1 : UnityEngine.MonoBehaviour
{
	public float speed;
	public float gravity;
	public Fire firePistol;
	private UnityEngine.Vector3 moveDirection;
	private bool grounded;
	
	public GUIControlLevel1()
	{
		speed = 6f;
		gravity = 20f;
		moveDirection = UnityEngine.Vector3.zero;
		grounded = false;
	}
	
	public void OnGUI()
	{
		// RepeatButton stays true while the button is held, so the move repeats rather than
		// happening once per click.
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(4f, 400f, 150f, 50f), "moveLeft"))
		{
			moveDirection = new UnityEngine.Vector3(-1, 0, 0);
			// Converting to world space makes left and right follow the character's current
			// facing.
			moveDirection = transform.TransformDirection(moveDirection);
			// With speed 6 and deltaTime 0.02, the call below moves 6 * 0.02 = 0.12 units.
			moveDirection *= speed;
			// RequireComponent keeps a CharacterController on the same object for this lookup.
			UnityEngine.CharacterController component = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			// Move resolves collisions against the scene for this displacement.
			UnityEngine.CollisionFlags collisionFlags = component.Move(moveDirection * UnityEngine.Time.deltaTime);
		}
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(180f, 400f, 150f, 50f), "moveRight"))
		{
			moveDirection = new UnityEngine.Vector3(1, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			UnityEngine.CharacterController component2 = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			UnityEngine.CollisionFlags collisionFlags2 = component2.Move(moveDirection * UnityEngine.Time.deltaTime);
		}
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(90f, 500f, 150f, 50f), "moveDown"))
		{
			moveDirection = new UnityEngine.Vector3(0, 0, -1);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			UnityEngine.CharacterController component3 = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			UnityEngine.CollisionFlags collisionFlags3 = component3.Move(moveDirection * UnityEngine.Time.deltaTime);
		}
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(90f, 300f, 150f, 50f), "moveUp"))
		{
			moveDirection = new UnityEngine.Vector3(0, 0, 1);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			UnityEngine.CharacterController component4 = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			UnityEngine.CollisionFlags collisionFlags4 = component4.Move(moveDirection * UnityEngine.Time.deltaTime);
		}
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(1000f, 500f, 150f, 50f), "Fire"))
		{
			GetComponent<UnityEngine.Animation>().Play("GunFire");
			// Fire.Update spends a round only when Fire1 went down in this same frame; otherwise
			// it just refreshes the ammo text.
			firePistol.Update();
		}
	}
	
	public void Main()
	{
	}
}
