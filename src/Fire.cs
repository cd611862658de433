/*
 * Fires a pistol from a limited ammo count and reloads the current level once the count runs out.
 * Each frame Update refreshes the ammo text. A fresh Fire1 press plays the shot sound and, while
 * ammo remains, turns this object and spawns a muzzle flash and a moving bullet. OnGUI reads the
 * same count to show an out-of-ammo message.
 */
using System;

[Serializable]
public class Fire : UnityEngine.MonoBehaviour
{
	public UnityScript.Lang.Array values;
	public int angle;
	public UnityEngine.Rigidbody bullet;
	public int speed;
	public UnityEngine.GameObject muzzleFlash;
	public int amount;
	public string bulletCount;
	public UnityEngine.GUIText bulletGUI;
	public UnityEngine.AudioClip pistolSound;
	
	public Fire()
	{
		float startAmount = 50f;
		// Starts with 50 rounds; the checked cast throws rather than wrapping if the float were
		// outside int range.
		amount = checked((int)startAmount);
		bulletCount = "Bullets:";
	}
	
	public void Start()
	{
		values = new UnityScript.Lang.Array();
		values.length = 3;
		values[0] = 220;
		values[1] = 400;
		values[2] = 100;
		// The loop assigns every element to angle in turn, so angle ends as the last one, 100,
		// which Update uses as the z rotation for each shot.
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(values);
		while (enumerator.MoveNext())
		{
			int value;
			angle = (value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(enumerator.Current));
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, (object)value);
		}
	}
	
	public void Update()
	{
		bulletGUI.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(bulletCount, amount);
		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			// The sound plays on every press, even when no ammo is left.
			GetComponent<UnityEngine.AudioSource>().PlayOneShot(pistolSound);
			if (amount > 0)
			{
				// Turns this object 100 degrees about z before spawning, so the flash and bullet
				// take the new rotation.
				transform.Rotate(0, 0, angle);
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)muzzleFlash, transform.position, transform.rotation);
				UnityEngine.Rigidbody rigidbody = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate((UnityEngine.Object)bullet, transform.position, transform.rotation);
				// Velocity is the forward axis scaled by speed and converted to world space, set
				// by property name through the Boo runtime.
				Boo.Lang.Runtime.RuntimeServices.SetProperty(rigidbody, "velocity", transform.TransformDirection(UnityEngine.Vector3.forward * speed));
				UnityScript.Lang.UnityRuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetProperty(gameObject, "transform"), "Rotate", new object[] { -90, 0, 0 }, typeof(UnityEngine.MonoBehaviour));
				// The flash is removed 0.03 seconds after it appears.
				UnityEngine.Object.Destroy((UnityEngine.Object)Boo.Lang.Runtime.RuntimeServices.Coerce(gameObject, typeof(UnityEngine.Object)), 0.03f);
				amount = checked(amount - 1);
			}
			if (amount == 0)
			{
				// Reached on the press that spends the last round and on any later press; it
				// reloads the loaded level behind a 2-second red fade.
				LevelLoadFade1.FadeAndLoadLevel(UnityEngine.Application.loadedLevel, UnityEngine.Color.red, 2f);
			}
		}
	}
	
	public void OnGUI()
	{
		if (amount == 0)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(570f, 300f, 400f, 350f), "You Ran Out of Bullets!");
		}
	}
	
	public void Main()
	{
	}
}
