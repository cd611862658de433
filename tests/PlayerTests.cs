/*
 * Drives the player, its controls, the cameras and the hazards around it through simulated frames,
 * and asserts what each leaves on screen and in the scene. Objects are built inactive by the
 * SceneTest helpers, have their fields wired, and only then are switched on, so their startup sees
 * those fields. Time passes only through Host.Frame and Host.Run, and input only through Host axis
 * and mouse calls. Assert.False on a Unity object holds once that object has been destroyed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	/// <summary>
	/// Adds FPSPlayer1 after any extra components and gives it fresh health and kill-point texts,
	/// which the tests read back.
	/// </summary>
	static FPSPlayer1 LivePlayer(params Type[] more)
	{
		FPSPlayer1 player = Player(more.Append(typeof(FPSPlayer1)).ToArray()).GetComponent<FPSPlayer1>();
		player.healthtext = Text();
		player.killpoints = Text();
		return On(player);
	}

	[Fact]
	public void PlayerShowsHealthAndKillPointsAndDiesBelowZero()
	{
		// Both kill counters are nonzero before the prompt starts, and the assertion below expects
		// starting a Killprompt bound to this player to reset them to zero.
		EnemyAI.count = 4;
		OldEnemyAI.count = 4;
		FPSPlayer1 player = LivePlayer(typeof(FPSWalker));
		player.playerDeathSound = new AudioClip();
		Killprompt prompt = Make<Killprompt>();
		prompt.Killed = player;
		On(prompt);
		Assert.Equal(0, EnemyAI.count + OldEnemyAI.count);
		EnemyAI.count = 3;
		// Starting from 100 hit points, 30 damage leaves 70, and the readouts change on the next
		// frame.
		player.ApplyDamage(30);
		Host.Frame();
		Assert.Equal("Health:70", player.healthtext.text);
		Assert.Equal("KillPoints: 360", player.killpoints.text);
		// Reaching exactly 0 is not death: the player stays enabled and no label is drawn. The
		// next 10 damage takes it to -10, which is death.
		player.ApplyDamage(70);
		Host.Frame();
		Assert.True(player.enabled);
		Assert.Empty(Host.Labels);
		player.ApplyDamage(10);
		Host.Frame();
		Assert.False(player.enabled);
		Assert.False(player.GetComponent<FPSWalker>().enabled);
		Assert.Equal(new[] { "You were killed!!!" }, Host.Labels);
		Assert.Equal(new[] { player.playerDeathSound }, player.audio.played);
		// After death there is one GUITexture, about half faded after one second. The player is
		// gone about a second later, and the fade then repeats and removes the texture.
		Host.Run(1);
		GUITexture fade = (GUITexture)UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)).Single();
		Assert.InRange(fade.color.a, 0.4f, 0.6f);
		Host.Run(1.1f);
		Assert.False(player);
		Host.Run(1);
		Assert.InRange(fade.color.a, 0.4f, 0.6f);
		Host.Run(1.1f);
		Assert.False(fade);
	}

	[Fact]
	public void WalkerWalksOnTheFloorAndFallsOffItsEdge()
	{
		// The box spans -10 to 10 in x and z with its top at y 0, so a player centred at y 1
		// stands on it.
		Box(new Vector3(0, -0.5f, 0), new Vector3(20, 1, 20));
		Transform walker = On(Player(typeof(FPSWalker)).transform);
		Host.SetAxis("Vertical", 1);
		Host.Run(1);
		Assert.InRange(walker.position.z, 5.8f, 6);
		Assert.Equal(1, walker.position.y, 2);
		// By now the walker has passed the edge at z 10. Reversing the input for 0.5 s still lets
		// z grow by more than 2 while y drops below 0, so it keeps its course in the air.
		Host.Run(2.5f);
		Host.SetAxis("Vertical", -1);
		float z = walker.position.z;
		Host.Run(0.5f);
		Assert.True(walker.position.z > z + 2);
		Assert.True(walker.position.y < 0);
	}

	[Theory]
	[InlineData(typeof(GUIControls))]
	[InlineData(typeof(GUIControlLevel1))]
	public void OnScreenButtonsMoveThePlayerAlongItsOwnAxes(Type type)
	{
		Transform player = Player(type).transform;
		// A 90 degree yaw makes the player's forward world +x and its right world -z. So (100,
		// 310) moves forward 3, (100, 510) back 3, (10, 410) left to +z and (190, 410) right to
		// -z, each within half a second.
		player.eulerAngles = new Vector3(0, 90, 0);
		On(player);
		foreach (var (x, y, move) in new[] { (100f, 310f, new Vector3(3, 0, 0)), (100f, 510f, new Vector3(-3, 0, 0)), (10f, 410f, new Vector3(0, 0, 3)), (190f, 410f, new Vector3(0, 0, -3)) })
		{
			Vector3 start = player.position;
			Host.MouseDown(x, y);
			Host.Run(0.5f);
			Host.MouseUp();
			Assert.True((player.position - start - move).magnitude < 0.01f);
		}
	}

	[Fact]
	public void CamerasPanAndOrbitInFrontOfWalls()
	{
		cameraPan pan = On(Make<cameraPan>());
		Host.SetAxis("Mouse X", 10);
		Host.Run(1);
		Assert.Equal(100, pan.transform.eulerAngles.y, 1);
		Host.SetAxis("Mouse X", 0);

		// The wall's near face is at z -1.9. On the default layer it is outside the mask, and the
		// camera sits 4 behind its target. On layer 8 it pulls in to z -1.7.
		GameObject wall = Box(new Vector3(0, 0, -2), new Vector3(4, 4, 0.2f));
		OrbitCamera orbit = Make<OrbitCamera>();
		orbit.target = Make("Target").transform;
		orbit.lineOfSightMask = 1 << 8;
		On(orbit);
		Host.Run(0.5f);
		Assert.Equal(-4, orbit.transform.position.z, 2);
		wall.layer = 8;
		Host.Run(0.5f);
		Assert.Equal(-1.7f, orbit.transform.position.z, 2);
		// Extreme Mouse Y input each way shows pitch clamped at 80 and at 340, which is -20.
		Host.SetAxis("Mouse Y", -100);
		Host.Frame();
		Assert.Equal(80, orbit.transform.eulerAngles.x, 1);
		Host.SetAxis("Mouse Y", 100);
		Host.Frame();
		Assert.Equal(340, orbit.transform.eulerAngles.x, 1);
	}

	[Theory]
	[InlineData(typeof(ZombieAttackCollider), 7)]
	[InlineData(typeof(zombieAttackCollider2), 12)]
	[InlineData(typeof(PlayerDamage), 7)]
	[InlineData(typeof(PlayerDamage2), 13)]
	public void DamageZonesHurtThePlayerThatEnters(Type type, int damage)
	{
		FPSPlayer1 player = LivePlayer();
		// The zone stands 3 ahead, yawed 45 degrees. After the Reset message it must be a trigger.
		// A 2.5 unit move brings the player into it, costing the listed damage and playing the
		// pain clip once. Only PlayerDamage plays its attack.
		Component zone = Make(type.Name, type, typeof(AudioSource), typeof(Animation)).GetComponent(type);
		AudioClip pain = new AudioClip();
		Set(zone, "painSmall", pain);
		Set(zone, "Player", player.gameObject);
		Set(zone, "deadReplacement", Prefab("Dead").transform);
		zone.transform.position = new Vector3(0, 1, 3);
		zone.transform.eulerAngles = new Vector3(0, 45, 0);
		zone.SendMessage("Reset", null);
		On(zone);
		Assert.True(zone.collider.isTrigger);
		player.GetComponent<CharacterController>().Move(new Vector3(0, 0, 2.5f));
		Assert.Equal(100 - damage, player.hitPoints);
		Assert.Equal(new[] { pain }, zone.GetComponent<AudioSource>().played);
		Assert.Equal(type == typeof(PlayerDamage), zone.animation.IsPlaying("attack"));
		// Types with a Detonate method remove the player and leave one Dead replacement with the
		// zone's 45 degree yaw.
		if (type.GetMethod("Detonate") is var detonate && detonate != null)
		{
			detonate.Invoke(zone, null);
			Host.Frame();
			Assert.False(player);
			Assert.Equal(45, Tagged("Dead").Single().transform.eulerAngles.y, 1);
		}
	}

	[Theory]
	[InlineData(typeof(OldEnemyAI))]
	[InlineData(typeof(EnemyAI))]
	public void ZombiesPunchThePlayerAtMostEachThirdOfASecond(Type type)
	{
		Floor();
		FPSPlayer1 player = LivePlayer();
		Component zombie = Make(type.Name, type, typeof(ParticleEmitter), typeof(Animation), typeof(AudioSource)).GetComponent(type);
		zombie.transform.position = new Vector3(0, 1, 6);
		On(zombie);
		// The first punch costs exactly 1 hit point, and 0.28 s later no second one has landed.
		RunUntil(() => player.hitPoints != 100, 6);
		Assert.Equal(99, player.hitPoints);
		Host.Run(0.28f);
		Assert.Equal(99, player.hitPoints);
	}

	[Fact]
	public void InstantDeathKillsThePlayerAndRemovesAnythingElse()
	{
		FPSPlayer1 player = LivePlayer();
		instantDeath pit = Make<instantDeath>();
		// Falling 3 into the pit sets hit points to -9900. A crate 5 away moving at 50 per second
		// reaches the pit within 0.1 s and is destroyed.
		pit.transform.position = new Vector3(0, -3, 0);
		pit.Reset();
		On(pit);
		Assert.True(pit.GetComponent<BoxCollider>().isTrigger);
		GameObject crate = Make("Crate", typeof(Rigidbody), typeof(BoxCollider));
		crate.transform.position = new Vector3(5, -3, 0);
		crate.GetComponent<Rigidbody>().velocity = new Vector3(-50, 0, 0);
		crate.active = true;
		player.GetComponent<CharacterController>().Move(new Vector3(0, -3, 0));
		Assert.Equal(-9900, player.hitPoints);
		Host.Run(0.1f);
		Assert.False(crate);
	}

	[Fact]
	public void WalkingIntoGemsCollectsThem()
	{
		GameObject player = Player(typeof(GemCollect));
		GemCollect collector = player.GetComponent<GemCollect>();
		collector.CollectSound = new AudioClip();
		On(collector);
		CountDisplay display = On(Make<CountDisplay>(typeof(GUIText)));
		// Moving 1.5 forward touches the gem and moving 3 back touches the rock. Only the gem is
		// taken, counted once with one sound.
		GameObject gem = Box(new Vector3(0, 1, 2), Vector3.one, "gem");
		GameObject rock = Box(new Vector3(0, 1, -2), Vector3.one, "rock");
		CharacterController controller = player.GetComponent<CharacterController>();
		controller.Move(new Vector3(0, 0, 1.5f));
		controller.Move(new Vector3(0, 0, -3));
		Host.Frame();
		Assert.False(gem);
		Assert.True(rock);
		Assert.Equal(1, GemCollect.Count);
		Assert.Single(player.GetComponent<AudioSource>().played);
		Assert.Equal("Gems: 1/3", display.guiText.text);
	}

	[Fact]
	public void DestructiblesTakeThreeHitsAndLeaveTheirWreckInTheirPose()
	{
		GameObject wreck = Make("Wreck");
		wreck.tag = "Wreck";
		Make("Part").transform.parent = wreck.transform;
		Host.Prefab(wreck);
		Damage crate = Make<Damage>();
		crate.deadModelPrefab = wreck.transform;
		Transform part = Make("Part").transform;
		part.parent = crate.transform;
		part.localPosition = new Vector3(0, 2, 0);
		crate.transform.position = new Vector3(5, 0, 0);
		crate.transform.eulerAngles = new Vector3(0, 90, 0);
		On(crate);
		// Two hits leave the crate standing. After four it is gone, and one wreck sits at its x of
		// 5 and yaw of 90, with its Part raised 2 like the crate's.
		crate.SendMessage("ApplyDamage", 1);
		crate.SendMessage("ApplyDamage", 1);
		Host.Frame();
		Assert.True(crate);
		crate.SendMessage("ApplyDamage", 1);
		crate.SendMessage("ApplyDamage", 1);
		Host.Frame();
		Assert.False(crate);
		Transform dead = Tagged("Wreck").Single().transform;
		Assert.Equal(5, dead.position.x, 3);
		Assert.Equal(90, dead.eulerAngles.y, 1);
		Assert.Equal(2, dead.Find("Part").position.y, 3);
	}
}
