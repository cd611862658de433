/*
 * Provides the same on-screen movement pad as the level-one controls, but its Fire button drives a
 * machine gun first and a pistol after. Each held direction button converts a local unit vector to
 * world space, scales it by speed and moves the CharacterController by one frame's displacement.
 * Fire calls Fire2.Fire on each pass, and once that gun's amount is zero it plays GunFire and
 * calls the pistol's Update.
 */
using System;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class GUIControls : UnityEngine.MonoBehaviour
{
	public float speed;
	public float gravity;
	public Fire2 fireMachinegun;
	public Fire firePistol;
	private UnityEngine.Vector3 moveDirection;
	private bool grounded;
	
	public GUIControls()
	{
		speed = 6f;
		gravity = 20f;
		moveDirection = UnityEngine.Vector3.zero;
		grounded = false;
	}
	
	public void OnGUI()
	{
		// Buttons are 150 by 50 pixels: left at (4,400), right at (180,400), up at (90,300), down
		// at (90,500); GUI y grows downward, so up sits above down.
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(4f, 400f, 150f, 50f), "moveLeft"))
		{
			moveDirection = new UnityEngine.Vector3(-1, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			// Example: speed 6 and deltaTime 0.02 give a move of 0.12 units for that frame.
			moveDirection *= speed;
			UnityEngine.CharacterController component = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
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
			// Fire2.Fire still needs Fire1 held and ammo left to spawn a bullet; it also refreshes
			// the machine gun text.
			fireMachinegun.Fire();
			// Checked after firing, so the pass that spends the last machine gun round already
			// switches to the pistol.
			if (fireMachinegun.amount == 0)
			{
				GetComponent<UnityEngine.Animation>().Play("GunFire");
				// The pistol fires only on a fresh Fire1 press in this frame, spending its own
				// count of 50.
				firePistol.Update();
			}
		}
	}
	
	public void Main()
	{
	}
}
