/*
 * Fires a rigidbody projectile forward from this object when the reload time has passed and ammo
 * remains. It then records the shot time and spends one round.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RocketLauncher : MonoBehaviour {
	public Rigidbody projectile;
	public float initialSpeed;
	public float reloadTime;
	public int ammoCount;
	float lastShot;
	
	public RocketLauncher () {
		initialSpeed = 20f;
		reloadTime = 0.5f;
		ammoCount = 20;
		// Starting at -10 lets the first shot fire at once, since -10 + 0.5 is below any
		// Time.time.
		lastShot = (10f) * -1;
	}
	
	public void Fire () {
		if ( ( Time.time > ( (reloadTime) + lastShot) && ammoCount > 0  )  ) {
			Rigidbody rocketClone = (Rigidbody) Instantiate ( (UnityEngine.Object)projectile, transform.position, transform.rotation );
			rocketClone.velocity = transform.TransformDirection ( new Vector3 ( 0, 0, initialSpeed ) );
			// Keeps the rocket from hitting its own root collider.
			Physics.IgnoreCollision ( rocketClone.collider, transform.root.collider );
			lastShot = Time.time;
			ammoCount += (-1);
		}
	}
	
	public void Main () {
	}
}
