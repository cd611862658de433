/*
 * Drives the level scripts through scenes built with helpers of the SceneTest base and the Host:
 * kill-score stages, portals that open at a kill count, spinning portal displays and waypoint
 * steering. Each test builds its objects, sets their fields by name, turns them on, then sets the
 * static kill counters and advances frames or seconds. Setting EnemyAI.count one below a target
 * and then at it, with a frame between, pins the exact count at which something happens. Times are
 * checked just before and just after each expected change, so a script that acts early or late
 * fails.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Theory]
	[InlineData(typeof(LevelScore), 13, 2)]
	[InlineData(typeof(LevelScore2), 21, 3)]
	[InlineData(typeof(LevelScore3), 32, 4)]
	[InlineData(typeof(LevelScore4), 43, 5)]
	[InlineData(typeof(LevelScore5), 50, 6)]
	[InlineData(typeof(LevelScore6), 60, 7)]
	[InlineData(typeof(LevelScore7), 70, 8)]
	[InlineData(typeof(LevelScore8), 85, 9)]
	[InlineData(typeof(LevelScore9), 94, 10)]
	[InlineData(typeof(LevelScore10), 100, 11)]
	public void StagesEndAtTheirKillTarget(Type type, int target, int next)
	{
		// A tagged box that stands for a live zombie; reaching the target must remove it, which
		// the later Assert.False on the destroyed object checks.
		GameObject zombie = Box(Vector3.zero, Vector3.one, "Zombie");
		EnemyAI ai = Make<EnemyAI>(type, typeof(ParticleEmitter), typeof(Animation));
		ai.target = Make("Target").transform;
		Component score = ai.GetComponent(type);
		GUIText win = Text("Stage cleared");
		Set(score, "WinText", win);
		RespawnZombie spawner = Make<RespawnZombie>();
		spawner.wakeUpZombie = Enumerable.Repeat(Prefab("Spawned"), 6).ToArray();
		// Only some score types have an EndStage field; the null-conditional skips the assignment
		// for the rest.
		type.GetField("EndStage")?.SetValue(score, spawner);
		On(spawner);
		// Both objects are kept through the level load, so their state can still be checked after
		// it.
		UnityEngine.Object.DontDestroyOnLoad(ai.gameObject);
		UnityEngine.Object.DontDestroyOnLoad(spawner.gameObject);
		On(ai);
		// One short of the target for a whole second leaves the win text off; reaching it turns
		// the text on within one frame.
		EnemyAI.count = target - 1;
		Host.Run(1);
		Assert.False(win.enabled);
		EnemyAI.count = target;
		Host.Frame();
		Assert.True(win.enabled);
		Assert.False(zombie);
		Host.Run(4.1f);
		Assert.Equal(next, Application.loadedLevel);
		// Only LevelScore leaves the AI object inactive, and only LevelScore2 to LevelScore4 leave
		// the AI component disabled.
		Assert.Equal(type != typeof(LevelScore), ai.gameObject.active);
		Assert.Equal(type != typeof(LevelScore2) && type != typeof(LevelScore3) && type != typeof(LevelScore4), ai.enabled);
		// With the count cleared and eleven seconds passed, only LevelScore must leave no Spawned
		// clone.
		EnemyAI.count = 0;
		Host.Run(11);
		Assert.Equal(type == typeof(LevelScore), Tagged("Spawned").Length == 0);
	}

	[Theory]
	[InlineData(typeof(portalControls), typeof(insideportal2), 25, 2)]
	[InlineData(typeof(PortalControls1), typeof(insidePortal1), 19, 1)]
	public void PortalControlsOpenThePortalToTheNextLevel(Type controlsType, Type portalType, int kills, int level)
	{
		Floor();
		GameObject player = Player();
		On(player.transform);
		Component portal = Make(portalType.Name, portalType, typeof(CapsuleCollider), typeof(Renderer)).GetComponent(portalType);
		portal.transform.position = new Vector3(0, 1, 10);
		// Appears gets the portal's own collider, and its isTrigger flag is what the test reads to
		// see whether the portal is open.
		Set(portal, "Appears", portal.collider);
		Set(portal, "portalSound", new AudioClip());
		Component controls = Make(controlsType.Name, controlsType, typeof(BoxCollider), typeof(Renderer)).GetComponent(controlsType);
		controls.transform.position = new Vector3(0, 1, 3);
		GUIText key = Text("Find the key");
		foreach (var (field, value) in new (string, object)[] { ("controls", controls.gameObject), ("controlAppears", controls.renderer), ("controlCollider", controls.collider), ("Appears", portal.collider), ("Station", portal.renderer), ("findKey", key), ("startPortal", portal), ("controlSound", new AudioClip()) })
		{
			Set(controls, field, value);
		}
		On(portal);
		On(controls);
		CharacterController walker = player.GetComponent<CharacterController>();
		// One kill short, touching the controls must leave them in place, with their renderer and
		// the key prompt off.
		EnemyAI.count = kills - 1;
		Host.Frame();
		// Move runs the Physics overlap check at once, so the controller's box meeting the
		// controls' collider sends its hit and trigger messages without a frame.
		walker.Move(new Vector3(0, 0, 2));
		Assert.True(controls);
		Assert.False(controls.renderer.enabled);
		Assert.False(key.enabled);
		// Stepping back ends the overlap, which drops the pair from the touching and hit sets, so
		// the later move forward meets the controls again as a new overlap.
		walker.Move(new Vector3(0, 0, -2));
		// At the kill count the controls and the key prompt show again, and the prompt is gone
		// about four seconds later.
		EnemyAI.count = kills;
		Host.Frame();
		Assert.True(controls.renderer.enabled);
		Assert.True(key.enabled);
		Host.Run(4.1f);
		Assert.False(key);
		Host.Frame();
		Assert.Empty(Host.Log);
		Assert.False(portal.collider.isTrigger);
		// Touching the controls now removes them and opens the portal: trigger collider, visible
		// renderer, enabled script and one sound played through the player's AudioSource.
		walker.Move(new Vector3(0, 0, 2));
		Host.Frame();
		Assert.False(controls);
		Assert.True(portal.collider.isTrigger);
		Assert.True(portal.renderer.enabled);
		Assert.True(((Behaviour)portal).enabled);
		Assert.Single(player.GetComponent<AudioSource>().played);
		// Walking into the portal starts the load, which lands between 1.4 and 1.6 seconds later.
		walker.Move(new Vector3(0, 0, 7));
		Host.Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Theory]
	[InlineData(typeof(insideportal3), 37, 3)]
	[InlineData(typeof(insideportal4), 36, 4)]
	[InlineData(typeof(insidePortal5), 31, 5)]
	public void PortalsOpenAtTheirKillCountAndLoadOnEntry(Type type, int kills, int level)
	{
		GameObject player = Player();
		On(player.transform);
		Component portal = Make(type.Name, type, typeof(CapsuleCollider), typeof(Renderer)).GetComponent(type);
		portal.transform.position = new Vector3(0, 1, 3);
		Set(portal, "Appears", portal.collider);
		Set(portal, "Station", portal.renderer);
		On(portal);
		// Below the kill count the portal stays solid and hidden; at the count, one frame makes it
		// a visible trigger, and one move into it plus a frame loads the level.
		EnemyAI.count = kills - 1;
		Host.Frame();
		Assert.False(portal.collider.isTrigger);
		Assert.False(portal.renderer.enabled);
		EnemyAI.count = kills;
		Host.Frame();
		Assert.True(portal.collider.isTrigger);
		Assert.True(portal.renderer.enabled);
		player.GetComponent<CharacterController>().Move(new Vector3(0, 0, 2));
		Host.Frame();
		Assert.Equal(level, Application.loadedLevel);
	}

	[Theory]
	[InlineData(typeof(portalspin), 0)]
	[InlineData(typeof(portalspin2), 25)]
	[InlineData(typeof(Portalspin3), 34)]
	[InlineData(typeof(portalspin4), 36)]
	[InlineData(typeof(portalspin5), 31)]
	public void PortalsSpinAndShowTheKills(Type type, int target)
	{
		Component spin = Make(type.Name, type).GetComponent(type);
		GUIText kills = Text();
		type.GetFields().First(f => f.FieldType == typeof(GUIText)).SetValue(spin, kills);
		// Turning the spinner on resets both kill counters, so their sum falls from 18 to 0.
		EnemyAI.count = 9;
		OldEnemyAI.count = 9;
		On(spin);
		Assert.Equal(0, EnemyAI.count + OldEnemyAI.count);
		EnemyAI.count = target - 1;
		Host.Frame();
		Assert.Equal("Kills: " + (target - 1), kills.text);
		// Compared to one decimal place.
		Assert.Equal(4, spin.transform.eulerAngles.x, 1);
		Assert.Empty(Host.Labels);
		EnemyAI.count = target;
		Host.Frame();
		// The message appears only once the target is reached, and the row whose target is 0
		// expects no message at all.
		Assert.Equal(target > 0 ? new[] { "Good Job! The portal is activated!" } : new string[0], Host.Labels);

		portalControlSpin controlSpin = On(Make<portalControlSpin>());
		Host.Frame();
		Host.Frame();
		Assert.Equal(6, controlSpin.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void WayPointSteersAtEachChildOfItsContainerInTurn()
	{
		GameObject container = Make("Route");
		foreach (Vector3 position in new[] { new Vector3(10, 0, 0), new Vector3(0, 0, 100) })
		{
			GameObject point = Make("Point");
			point.transform.position = position;
			point.transform.parent = container.transform;
		}
		WayPoint car = On(Make<WayPoint>());
		car.waypointContainer = container;
		// GetWayPoints collects the container's two children into the waypoints Array.
		car.GetWayPoints();
		Assert.Equal(2, ((UnityScript.Lang.Array)Get(car, "waypoints")).length);
		// The first point lies 10 along x: the car steers fully, applies no torque and moves on to
		// index 1.
		car.NavagateToWayPoint();
		Assert.Equal(1f, Get(car, "inputSteer"));
		Assert.Equal(0f, Get(car, "inputTorque"));
		Assert.Equal(1, Get(car, "currentWaypoint"));
		car.NavagateToWayPoint();
		Assert.Equal(1f, Get(car, "inputTorque"));
		Assert.Equal(1, Get(car, "currentWaypoint"));
		// Ten short of the last point, the index moves past it and wraps back to 0.
		car.transform.position = new Vector3(0, 0, 90);
		car.NavagateToWayPoint();
		Assert.Equal(0, Get(car, "currentWaypoint"));
		// Passes as long as drawing the gizmos does not throw.
		car.OnDrawGizmos();
	}
}
