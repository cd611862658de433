/*
 * Checks zombies, their spawners and the sorcerer over simulated seconds. The Zombie helper builds
 * each zombie inactive with a Particle prefab for its death. Theory rows vary the type, the bullet
 * tag, the expected animations and the removal delay, so one body covers each combination.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests : SceneTest
{
	static Component Zombie(Type type, Vector3 position)
	{
		Component zombie = Make(type.Name, type, typeof(ParticleEmitter), typeof(Animation), typeof(AudioSource)).GetComponent(type);
		zombie.transform.position = position;
		Set(zombie, "enemyDeathParticle", Prefab("Particle").transform);
		return zombie;
	}

	[Theory]
	[InlineData(typeof(EnemyAI), "attack", "Bullet", "death", 1.4f, true)]
	[InlineData(typeof(EnemyAI), "attack", "Bullet", "death", 1.4f, true, true)]
	[InlineData(typeof(EnemyAI), "attack", "Bullet2", "death", 1.5f, false)]
	[InlineData(typeof(OldEnemyAI), "Bite", "Bullet", "Death1", 1.4f, true)]
	[InlineData(typeof(OldEnemyAI), "Bite", "Bullet2", "death", 1.5f, false)]
	public void ZombiesWalkAtThePlayerAttackAndDieOfBullets(Type type, string attack, string bullet, string death, float delay, bool particle, bool fired = false)
	{
		// The zombie starts 25 ahead of a player at the origin. After 1.1 s its forward is not yet
		// near -z. By 2.5 s it has moved, and its attack starts within 4 more seconds between z 15
		// and 17.
		Floor();
		On(Player().transform);
		Component zombie = On(Zombie(type, new Vector3(0, 1, 25)));
		Host.Run(1.1f);
		Assert.True(zombie.transform.TransformDirection(Vector3.forward).z > -0.9f);
		Host.Run(1.4f);
		Assert.True(zombie.transform.position.z < 24.5f);
		Assert.True(RunUntil(() => zombie.animation.IsPlaying(attack), 4));
		Assert.InRange(zombie.transform.position.z, 15, 17);
		// The zombie is hit either by a real pistol shot fired toward +z from 6 units nearer the
		// player, or by a box with the bullet tag placed 1.5 ahead of it in its own frame.
		if (fired)
		{
			Fire pistol = On(Gun<Fire>());
			pistol.transform.position = zombie.transform.position - new Vector3(0, 0, 6);
			Click("Fire1");
		}
		else Box(zombie.transform.TransformPoint(new Vector3(0, 0, 1.5f)), Vector3.one, bullet);
		// Death starts within a second, and removal comes within 0.05 s of the delay. Only Bullet
		// hits leave a particle. Only an OldEnemyAI hit by Bullet2 counts in its own counter, and
		// every kill counts once in total.
		Assert.True(RunUntil(() => zombie.animation.IsPlaying(death), 1));
		Host.Run(delay - 0.05f);
		Assert.True(zombie);
		Host.Run(0.1f);
		Assert.False(zombie);
		Assert.Equal(particle ? 1 : 0, Tagged("Particle").Length);
		Assert.Equal(type == typeof(OldEnemyAI) && bullet == "Bullet2" ? 1 : 0, OldEnemyAI.count);
		Assert.Equal(1, EnemyAI.count + OldEnemyAI.count);
	}

	[Fact]
	public void AnimationTestBitesOnForwardInput()
	{
		animationTest biter = On(Make<animationTest>(typeof(Animation)));
		// Vertical input of 0.2 leaves the bite off and 0.3 starts it, so the threshold lies
		// between.
		Host.SetAxis("Vertical", 0.2f);
		Host.Frame();
		Assert.False(biter.animation.IsPlaying("Bite"));
		Host.SetAxis("Vertical", 0.3f);
		Host.Frame();
		Assert.True(biter.animation.IsPlaying("Bite"));
	}

	[Fact]
	public void PatrolPicksWaypointsAheadAndAttacksOnceItSeesTheTarget()
	{
		AutoWayPoint[] points = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, -10) }
			.Select(p => { AutoWayPoint w = Make<AutoWayPoint>(); w.transform.position = p; return On(w); }).ToArray();
		// Point 0 links to 2, 1 and itself. A zombie at the origin facing +z must choose point 1,
		// which lies ahead. FindClosest must return the point nearest (9, 0, -9).
		points[0].connected[0] = points[2];
		points[0].connected[1] = points[1];
		points[0].connected[2] = points[0];
		Assert.Same(points[2], AutoWayPoint.FindClosest(new Vector3(9, 0, -9)));
		Floor();
		GameObject target = Box(new Vector3(0, 1, 20), Vector3.one);
		GameObject wall = Box(new Vector3(0, 1, 10), new Vector3(4, 4, 1));
		EnemyAI zombie = (EnemyAI)Zombie(typeof(EnemyAI), new Vector3(0, 1, 0));
		zombie.target = target.transform;
		zombie.enabled = false;
		On(zombie);
		Assert.Same(points[1], zombie.PickNextWaypoint(points[0]));
		// The wall at z 10 hides the target at z 20, and the patrol holds z 0 for a second. With
		// the wall off, the zombie sees the target and advances. With the target at z 40 it is out
		// of sight again.
		Assert.False(zombie.CanSeeTarget());
		zombie.StartCoroutine(zombie.Patrol());
		Host.Run(1);
		Assert.Equal(0, zombie.transform.position.z, 3);
		wall.active = false;
		Assert.True(zombie.CanSeeTarget());
		Host.Run(1);
		Assert.True(zombie.transform.position.z > 1);
		target.transform.position = new Vector3(0, 1, 40);
		Assert.False(zombie.CanSeeTarget());
	}

	[Theory]
	[InlineData(typeof(RespawnZombie), 13)]
	[InlineData(typeof(respawnZombie2), 21)]
	[InlineData(typeof(respawnZombie3), 32)]
	[InlineData(typeof(respawnZombie4), 43)]
	[InlineData(typeof(respawnZombie5), 50)]
	[InlineData(typeof(RespawnZombie6), 60)]
	[InlineData(typeof(ReSpawnZombie7), 70)]
	[InlineData(typeof(RespawnZombie8), 85)]
	[InlineData(typeof(RespawnZombie9), 94)]
	[InlineData(typeof(RespawnZombie10), 100)]
	public void SpawnersSpawnUnderTheirCapAndStopForGoodAtIt(Type type, int cap)
	{
		Component spawner = Make(type.Name, type).GetComponent(type);
		// Eight tagged prefabs show which slots spawned. With kills one below the cap, none of the
		// first kind appears by 14.9 s, and six to eight kinds appear by 120.1 s. At the cap
		// spawning stops, and 240 s after resetting to 0 adds nothing.
		Set(spawner, "wakeUpZombie", Enumerable.Range(0, 8).Select(i => Prefab("Zombie" + i)).ToArray());
		On(spawner);
		EnemyAI.count = cap - 1;
		Host.Run(14.9f);
		Assert.Empty(Tagged("Zombie0"));
		Host.Run(105.2f);
		Assert.InRange(Enumerable.Range(0, 8).Count(i => Tagged("Zombie" + i).Length > 0), 6, 8);
		EnemyAI.count = cap;
		Host.Run(120);
		int spawned = Enumerable.Range(0, 8).Sum(i => Tagged("Zombie" + i).Length);
		EnemyAI.count = 0;
		Host.Run(240);
		Assert.Equal(spawned, Enumerable.Range(0, 8).Sum(i => Tagged("Zombie" + i).Length));
	}

	[Fact]
	public void LevelEndStopsTheWavesAndWomenZombiesComeWithoutCap()
	{
		RespawnZombie spawner = Make<RespawnZombie>();
		spawner.wakeUpZombie = Enumerable.Repeat(Prefab("Zombie"), 6).ToArray();
		On(spawner);
		// Two zombies appear by 15.1 s. After one is destroyed and LevelEnd is called, a minute
		// passes with no more.
		Host.Run(15.1f);
		Assert.Equal(2, Tagged("Zombie").Length);
		spawner.DestroyZombie(Tagged("Zombie")[0]);
		spawner.LevelEnd();
		Host.Run(60);
		Assert.Single(Tagged("Zombie"));
		RespawnWomenZombie women = Make<RespawnWomenZombie>();
		women.wakeUpWomenZombie = Prefab("Woman");
		women.wakeUpWomenZombie1 = Prefab("Woman1");
		On(women);
		// A kill count of 1000 still gives four of one prefab and three of the other within 60.1
		// s, so the women spawner has no cap.
		EnemyAI.count = 1000;
		Host.Run(60.1f);
		Assert.Equal(4, Tagged("Woman").Length);
		Assert.Equal(3, Tagged("Woman1").Length);
	}

	[Fact]
	public void SorcererShootsFireballsAndDiesOfBullets()
	{
		fireball ball = Make<fireball>(typeof(AudioSource));
		ball.projectile = Prefab("Fireball", typeof(Rigidbody)).GetComponent<Rigidbody>();
		ball.fireBallSound = new AudioClip();
		fireBalltwo ball2 = Make<fireBalltwo>();
		ball2.projectile = Prefab("Fireball2", typeof(Rigidbody)).GetComponent<Rigidbody>();
		On(ball);
		On(ball2);
		// On the first frame each spawner fires one ball along -z, at 150 and 170, and the first
		// plays a sound. Setting ammoCount to 1 yields one more fireball and then none for 4 s.
		Host.Frame();
		Assert.Equal(-150, Tagged("Fireball").Single().GetComponent<Rigidbody>().velocity.z, 3);
		Assert.Equal(-170, Tagged("Fireball2").Single().GetComponent<Rigidbody>().velocity.z, 3);
		Assert.Single(ball.audio.played);
		Host.Run(3.66f);
		Assert.Single(Tagged("Fireball"));
		ball.ammoCount = 1f;
		Host.Run(0.1f);
		Assert.Equal(2, Tagged("Fireball").Length);
		Assert.Equal(2, Tagged("Fireball2").Length);
		Host.Run(4);
		Assert.Equal(2, Tagged("Fireball").Length);

		GameObject sorcerer = Make("Sorcerer", typeof(Animation));
		DestroySorcerer spell = Make<DestroySorcerer>(typeof(BoxCollider), typeof(Animation), typeof(AudioSource));
		spell.sorcerer = sorcerer;
		spell.collider.isTrigger = true;
		sorcerer.active = true;
		On(spell);
		// A bullet 2 away at 20 per second hits the trigger within 0.1 s. The death animation and
		// one sound follow, the sorcerer is removed between 1.5 and 1.7 s, and the kill is
		// counted.
		GameObject bullet = Make("Bullet", typeof(Rigidbody), typeof(BoxCollider));
		bullet.tag = "Bullet";
		bullet.transform.position = new Vector3(0, 0, -2);
		bullet.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
		bullet.active = true;
		Host.Run(0.1f);
		Assert.True(spell.animation.IsPlaying("SorcererDeath"));
		Assert.Single(spell.audio.played);
		Host.Run(1.4f);
		Assert.True(sorcerer);
		Host.Run(0.2f);
		Assert.False(sorcerer);
		Assert.Equal(1, EnemyAI.count);

		SorcererScript script = Make<SorcererScript>(typeof(CharacterController), typeof(Animation));
		script.sorcerer = script.gameObject;
		On(script);
		Host.Frame();
		// The yaw reads 175 after one frame and is about 35 degrees further after the next.
		Assert.Equal(175, script.transform.eulerAngles.y, 1);
		Host.Frame();
		Assert.InRange(script.transform.eulerAngles.y, 210, 211.1f);
		// A Bullet-tagged box touched by a zero move starts the death animation, and the object is
		// removed between 1.6 and 1.8 s.
		Box(Vector3.zero, Vector3.one, "Bullet");
		script.GetComponent<CharacterController>().Move(Vector3.zero);
		Assert.True(script.animation.IsPlaying("SorcererDeath"));
		Host.Run(1.6f);
		Assert.True(script);
		Host.Run(0.2f);
		Assert.False(script);
	}
}
