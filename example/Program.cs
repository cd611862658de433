// The start: plays the engine's part. It builds one level from the project's classes, each object
// inactive until its fields are set, plays it with scripted input, and prints what the player sees.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Frames run only through Host, so each script's Awake and Main run when its object is activated,
/// and Start and the rest run in later Host frames.
/// </summary>
public static class Program
{
	/// <summary>
	/// The new object starts active, and is switched off before any component is added:
	/// AddComponent wakes scripts only on an active object, so no Awake or Main runs here and the
	/// caller chooses the moment by setting active to true.
	/// </summary>
	static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		go.transform.position = position;
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	static GUIText Text(string name, string text)
	{
		// GUIText is not a MonoBehaviour, so activating it wakes nothing; being active is what
		// lets FindObjectsOfType in Main find it for the HUD line.
		GUIText guiText = Make(name, Vector3.zero, typeof(GUIText)).GetComponent<GUIText>();
		guiText.text = text;
		guiText.gameObject.active = true;
		return guiText;
	}

	static Fire BuildLevel()
	{
		// A 200 by 200 slab one unit thick, centred half a unit down, so its top face is at y = 0,
		// below the player placed at y = 1.
		GameObject floor = Make("Floor", new Vector3(0, -0.5f, 0), typeof(BoxCollider));
		floor.GetComponent<BoxCollider>().size = new Vector3(200, 1, 200);

		GameObject player = Make("Player", new Vector3(0, 1, 0), typeof(CharacterController), typeof(FPSWalker), typeof(FPSPlayer1), typeof(cameraPan), typeof(Animation), typeof(AudioSource), typeof(Camera), typeof(screenshot_177));
		player.tag = "Player";
		FPSPlayer1 fpsPlayer = player.GetComponent<FPSPlayer1>();
		fpsPlayer.healthtext = Text("Health", "");
		fpsPlayer.killpoints = Text("KillPoints", "");
		fpsPlayer.playerDeathSound = new AudioClip { name = "death" };

		// Prefab marks the bullet as an asset while it is still inactive, so it runs nothing and
		// Find never sees it; copies made from it by Instantiate come out active.
		GameObject bullet = Host.Prefab(Make("Bullet", Vector3.zero, typeof(Rigidbody), typeof(BoxCollider)));
		bullet.tag = "Bullet";
		bullet.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		GameObject pistol = Make("Pistol", new Vector3(0.3f, 1.5f, 0.5f), typeof(AudioSource), typeof(Fire));
		// Setting the parent keeps the world position (0.3, 1.5, 0.5), so the local position
		// becomes (0.3, 0.5, 0.5) under the unrotated player at (0, 1, 0).
		pistol.transform.parent = player.transform;
		Fire fire = pistol.GetComponent<Fire>();
		fire.bullet = bullet.GetComponent<Rigidbody>();
		fire.speed = 20;
		fire.muzzleFlash = Host.Prefab(Make("MuzzleFlash", Vector3.zero));
		fire.bulletGUI = Text("Bullets", "");
		fire.pistolSound = new AudioClip { name = "pistol" };

		GameObject zombie = Make("Zombie", new Vector3(0, 1, 40), typeof(EnemyAI), typeof(ParticleEmitter), typeof(Animation), typeof(AudioSource));
		zombie.tag = "Zombie";
		// A 180 degree turn about y points the zombie's forward axis from +z to -z, towards the
		// player near the origin.
		zombie.transform.eulerAngles = new Vector3(0, 180, 0);
		EnemyAI ai = zombie.GetComponent<EnemyAI>();
		ai.enemyDeathParticle = Host.Prefab(Make("DeathParticle", Vector3.zero)).transform;
		ai.zombieDeathSound = new AudioClip { name = "zombie death" };
		GameObject claws = Make("Claws", new Vector3(0, 1, 39.3f), typeof(BoxCollider), typeof(AudioSource), typeof(ZombieAttackCollider));
		claws.GetComponent<BoxCollider>().isTrigger = true;
		claws.GetComponent<ZombieAttackCollider>().painSmall = new AudioClip { name = "pain" };
		// Parenting after the turn keeps the claws' world z of 39.3, 0.7 units along the zombie's
		// facing direction.
		claws.transform.parent = zombie.transform;
		// Prefab walks the zombie's children too, so the claws are also marked as an asset and
		// both stay inactive.
		Host.Prefab(zombie);

		RespawnZombie spawner = Make("Spawner", Vector3.zero, typeof(RespawnZombie)).GetComponent<RespawnZombie>();
		// Six references to the one prefab, not six separate zombies.
		spawner.wakeUpZombie = Enumerable.Repeat(zombie, 6).ToArray();
		LevelScore score = Make("LevelScore", Vector3.zero, typeof(LevelScore)).GetComponent<LevelScore>();
		score.WinText = Text("WinText", "Stage cleared!");
		score.EndStage = spawner;
		newTimer clock = Make("Clock", Vector3.zero, typeof(newTimer)).GetComponent<newTimer>();
		clock.timerText = Text("Timer", "3:00");
		clock.outOfTime = Text("OutOfTime", "Out of time!");
		RoundDisappear banner = Make("Banner", Vector3.zero, typeof(RoundDisappear)).GetComponent<RoundDisappear>();
		banner.Round1 = Text("Round", "Round 1");
		banner.GetPoints = Text("GetPoints", "Kill 13 zombies");

		// The text objects are already active and the prefabs must stay inactive, so only these
		// remain; the active setter touches one object, so the pistol needs its own entry even
		// though it is the player's child, and each activation wakes that object's scripts in
		// component order.
		foreach (Component c in new Component[] { floor.transform, player.transform, pistol.transform, spawner, score, clock, banner })
		{
			c.gameObject.active = true;
		}
		return fire;
	}

	public static void Main()
	{
		// Reset also seeds Random with 0, so random draws repeat from run to run.
		Host.Reset();
		Fire pistol = BuildLevel();
		// Each pass is two Run(0.5) calls of 25 frames each; at time scale 1 that is one second of
		// game time.
		for (int second = 1; second <= 50; second++)
		{
			// Vertical is 1 in seconds 1 and 2, Horizontal 1 then -1 in seconds 3 and 4, Mouse X
			// 500 then -500 in seconds 5 and 6, and every axis is 0 otherwise.
			Host.SetAxis("Vertical", second <= 2 ? 1 : 0);
			Host.SetAxis("Horizontal", second == 3 ? 1 : second == 4 ? -1 : 0);
			Host.SetAxis("Mouse X", second == 5 ? 500 : second == 6 ? -500 : 0);
			// Press puts k down for the first frame of second 10; nothing releases it, so it stays
			// held afterwards.
			if (second == 10) Host.Press("k");
			for (int tick = 0; tick < 2; tick++)
			{
				// From second 23, while amount is above 0, Fire1 is pressed before each half
				// second: it reads as down only in the first of the 25 frames and as held in all
				// of them, and the release after Run makes the next tick a fresh press.
				if (second > 22 && pistol.amount > 0) Host.Press("Fire1");
				Host.Run(0.5f);
				Host.Release("Fire1");
			}
			// Only enabled GUITexts on active scene objects are listed, followed by each
			// GUITexture's alpha to two decimals.
			string hud = string.Join(" | ", UnityEngine.Object.FindObjectsOfType(typeof(GUIText)).Cast<GUIText>().Where(t => t.enabled).Select(t => t.text)
				.Concat(UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)).Cast<GUITexture>().Select(f => $"[red fade {f.color.a:F2}]")));
			// Labels holds what OnGUI drew in the last frame, shown after two bars when there is
			// any.
			Console.WriteLine($"[{second,2}s] {hud}" + (Host.Labels.Count > 0 ? " || " + string.Join(" | ", Host.Labels) : ""));
			// FindWithTag sees only active, undestroyed, non-asset objects, so the player is
			// missing for example after a level load removes every unkept object at the end of a
			// frame; the rebuild also gives the loop a new pistol to check and fire.
			if (GameObject.FindWithTag("Player") == null)
			{
				Console.WriteLine($"-- level {Application.loadedLevel} loaded --");
				pistol = BuildLevel();
			}
		}
		// Application.dataPath is the current folder, so this lists the PNG files in its Documents
		// subfolder.
		foreach (string shot in System.IO.Directory.GetFiles(Application.dataPath + "/Documents", "*.png")) Console.WriteLine("Screenshot: " + shot);
		Console.WriteLine("Log:");
		// Distinct prints each repeated message once, in the order it first appeared.
		foreach (string line in Host.Log.Distinct()) Console.WriteLine("  " + line);
	}
}
