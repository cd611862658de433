/*
 * Fires an automatic weapon: while Fire1 is held and ammo remains, each frame spawns one muzzle
 * flash and one bullet and spends a round. Update only forwards to Fire, which other scripts also
 * call directly. Unlike the pistol, running dry just stops firing, with no message or level
 * reload.
 */
using System;

[Serializable]
public class Fire2 : UnityEngine.MonoBehaviour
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
	public Fire pistolBullets;
	
	public Fire2()
	{
		float startAmount = 50f;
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
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(values);
		while (enumerator.MoveNext())
		{
			int value;
			// Each pass overwrites angle, so it ends as the last element, 100.
			angle = (value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(enumerator.Current));
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, (object)value);
		}
	}
	
	public void Update()
	{
		Fire2 _this = this;
		_this.Fire();
	}
	
	public void Fire()
	{
		bulletGUI.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(bulletCount, amount);
		// GetButton stays true for every frame the button is held, so at 60 frames per second the
		// 50 rounds last under a second.
		if (UnityEngine.Input.GetButton("Fire1") && amount > 0)
		{
			// The sound sits inside the ammo check, so an empty gun makes no sound.
			GetComponent<UnityEngine.AudioSource>().PlayOneShot(pistolSound);
			transform.Rotate(0, 0, angle);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)muzzleFlash, transform.position, transform.rotation);
			UnityEngine.Rigidbody rigidbody = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate((UnityEngine.Object)bullet, transform.position, transform.rotation);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rigidbody, "velocity", transform.TransformDirection(UnityEngine.Vector3.forward * speed));
			// Tilts the flash's own transform by -90 degrees about x after it is spawned.
			UnityScript.Lang.UnityRuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetProperty(gameObject, "transform"), "Rotate", new object[] { -90, 0, 0 }, typeof(UnityEngine.MonoBehaviour));
			UnityEngine.Object.Destroy((UnityEngine.Object)Boo.Lang.Runtime.RuntimeServices.Coerce(gameObject, typeof(UnityEngine.Object)), 0.03f);
			// The amount > 0 guard keeps this from going below zero.
			amount = checked(amount - 1);
		}
	}
	
	public void Main()
	{
	}
}
