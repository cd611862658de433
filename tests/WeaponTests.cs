/*
 * Checks the guns, the rocket launcher and projectile impacts frame by frame. The SceneTest Gun
 * helper builds each gun inactive with a Bullet prefab, a Flash prefab and speed 20.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest
{
	[Fact]
	public void PistolShootsOnEachPressAndReloadsTheLevelWhenEmpty()
	{
		// Level 3 is loaded first, so the reload after the gun runs dry can be seen to return to
		// that same level.
		Application.LoadLevel(3);
		Host.Frame();
		Fire pistol = Gun<Fire>();
		pistol.gameObject.AddComponent<GunFire>();
		On(pistol);
		Host.Frame();
		Assert.Equal("Bullets:50", pistol.bulletGUI.text);
		// One click spends one of 50 bullets, plays one sound and the GunFire animation, and
		// launches a bullet at 20 along z. It also shows a flash that is gone within 0.04 s.
		Click("Fire1");
		Assert.Equal(49, pistol.amount);
		Assert.Single(pistol.audio.played);
		Assert.True(pistol.animation.IsPlaying("GunFire"));
		Assert.Equal(20, Tagged("Bullet").Single().GetComponent<Rigidbody>().velocity.z, 3);
		Assert.Single(Tagged("Flash"));
		Host.Run(0.04f);
		Assert.Empty(Tagged("Flash"));
		Assert.Equal("Bullets:49", pistol.bulletGUI.text);
		// The shot that empties the gun shows the out-of-bullets label and a fade. The pistol is
		// removed and the level reloaded about two seconds later.
		pistol.amount = 1;
		Click("Fire1");
		Assert.Equal(new[] { "You Ran Out of Bullets!" }, Host.Labels);
		Host.Run(1);
		GUITexture fade = (GUITexture)Object.FindObjectsOfType(typeof(GUITexture)).Single();
		Assert.InRange(fade.color.a, 0.4f, 0.6f);
		Assert.True(pistol);
		Host.Run(1.1f);
		Assert.False(pistol);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MachineGunShootsEveryFrameWhileHeldThenTheWeaponsSwitch()
	{
		GameObject player = Make("Player", typeof(PlayerWeapons));
		Fire2 gun = Gun<Fire2>();
		gun.amount = 5;
		GameObject pistol = Make("Pistol");
		gun.transform.parent = player.transform;
		pistol.transform.parent = player.transform;
		player.GetComponent<PlayerWeapons>().switchWeapon = gun;
		On(gun);
		On(pistol.transform);
		On(player.transform);
		Host.Frame();
		Assert.True(gun.gameObject.active);
		Assert.False(pistol.active);
		// Holding Fire1 for 0.1 s spends all five rounds as five bullets, and then the empty gun
		// is swapped for the pistol.
		Host.Press("Fire1");
		Host.Run(0.1f);
		Assert.Equal(0, gun.amount);
		Assert.Equal(5, Tagged("Bullet").Length);
		Assert.False(gun.gameObject.active);
		Assert.True(pistol.active);
	}

	[Fact]
	public void FireButtonsRunTheMachineGunThenThePistol()
	{
		Fire2 gun = Gun<Fire2>();
		gun.amount = 1;
		gun.enabled = false;
		Fire pistol = Gun<Fire>();
		pistol.enabled = false;
		GUIControls controls = Make<GUIControls>(typeof(Animation));
		controls.fireMachinegun = gun;
		controls.firePistol = pistol;
		On(gun);
		On(pistol);
		On(controls);
		// With the mouse held at (1010, 510), one Fire1 click through GUIControls fires both guns.
		// The level 1 controls drive only the pistol.
		Host.MouseDown(1010, 510);
		Click("Fire1");
		Assert.Equal(0, gun.amount);
		Assert.Equal(49, pistol.amount);
		Assert.True(controls.animation.IsPlaying("GunFire"));
		controls.gameObject.active = false;
		GUIControlLevel1 level1 = Make<GUIControlLevel1>(typeof(Animation));
		level1.firePistol = pistol;
		On(level1);
		Click("Fire1");
		Assert.Equal(48, pistol.amount);
		Assert.True(level1.animation.IsPlaying("GunFire"));
	}

	[Fact]
	public void RocketLauncherShootsPastItsShooterAtMostEachHalfSecond()
	{
		RocketLauncher launcher = Make<RocketLauncher>(typeof(BoxCollider), typeof(instantDeath));
		launcher.collider.isTrigger = true;
		launcher.projectile = Prefab("Rocket", typeof(Rigidbody), typeof(BoxCollider)).GetComponent<Rigidbody>();
		launcher.ammoCount = 2;
		launcher.transform.eulerAngles = new Vector3(0, 90, 0);
		On(launcher);
		// Facing +x, the rocket flies at 20 and is 2 out after 0.1 s, surviving the launcher's own
		// instantDeath trigger. Extra Fire calls before 0.5 s do nothing, and ammo of 2 caps the
		// total.
		launcher.Fire();
		launcher.Fire();
		Host.Run(0.1f);
		Rigidbody rocket = Tagged("Rocket").Single().GetComponent<Rigidbody>();
		Assert.Equal(20, rocket.velocity.x, 3);
		Assert.Equal(2, rocket.transform.position.x, 3);
		Host.Run(0.42f);
		launcher.Fire();
		launcher.Fire();
		Host.Run(0.6f);
		launcher.Fire();
		Assert.Equal(2, Tagged("Rocket").Length);
	}

	[Fact]
	public void ImpactsRemoveTheProjectileAtASurfaceAhead()
	{
		// The wall face is at z 1, 0.5 ahead of shots moving at 1 per second, so both survive 0.3
		// s and are gone by 0.5 s. Only explosion leaves an Effect, on the face with its up
		// pointing along -z.
		Box(new Vector3(0, 0, 1.05f), new Vector3(2, 2, 0.1f));
		GameObject effect = Prefab("Effect");
		explosion shot = Make<explosion>(typeof(Rigidbody));
		shot.ob = effect.transform;
		shot.transform.position = new Vector3(0, 0, 0.5f);
		shot.rigidbody.velocity = new Vector3(0, 0, 1);
		explosion2 quiet = Make<explosion2>(typeof(Rigidbody));
		quiet.transform.position = new Vector3(0.5f, 0, 0.5f);
		quiet.rigidbody.velocity = new Vector3(0, 0, 1);
		On(shot);
		On(quiet);
		Host.Run(0.3f);
		Assert.True(shot);
		Host.Run(0.2f);
		Assert.False(shot);
		Assert.False(quiet);
		Transform spawned = Tagged("Effect").Single().transform;
		Assert.Equal(1, spawned.position.z, 3);
		Assert.Equal(-1, spawned.TransformDirection(Vector3.up).z, 3);

		// The emitter still emits at 0.06 s and has stopped by 0.12 s.
		StopEmittingAfterDelay smoke = On(Make<StopEmittingAfterDelay>(typeof(ParticleEmitter)));
		Host.Run(0.06f);
		Assert.True(smoke.particleEmitter.emit);
		Host.Run(0.06f);
		Assert.False(smoke.particleEmitter.emit);
	}
}
