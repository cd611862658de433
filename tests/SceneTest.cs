using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each test starts on an empty scene with no kills counted, and builds its objects inactive, sets
/// their fields, then activates them, as a level load does.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		EnemyAI.count = 0;
		OldEnemyAI.count = 0;
		GemCollect.Count = 0;
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	protected static T Make<T>(params Type[] more) where T : Component =>
		Make(typeof(T).Name, new[] { typeof(T) }.Concat(more).ToArray()).GetComponent<T>();

	protected static GameObject Prefab(string tag, params Type[] components)
	{
		GameObject go = Make(tag, components);
		go.tag = tag;
		return Host.Prefab(go);
	}

	protected static GUIText Text(string text = "")
	{
		GUIText guiText = Make("Text", typeof(GUIText)).GetComponent<GUIText>();
		guiText.text = text;
		guiText.gameObject.active = true;
		return guiText;
	}

	protected static T On<T>(T component) where T : Component
	{
		component.gameObject.active = true;
		return component;
	}

	protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

	/// <summary>
	/// A player tagged Player at (0, 1, 0), standing height 2, not yet active.
	/// </summary>
	protected static GameObject Player(params Type[] more)
	{
		GameObject player = Make("Player", new[] { typeof(CharacterController), typeof(AudioSource) }.Concat(more).ToArray());
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		return player;
	}

	/// <summary>
	/// A solid box: a floor, a wall, a target.
	/// </summary>
	protected static GameObject Box(Vector3 position, Vector3 size, string tag = "Untagged")
	{
		GameObject box = Make(tag, typeof(BoxCollider));
		box.tag = tag;
		box.transform.position = position;
		box.GetComponent<BoxCollider>().size = size;
		box.active = true;
		return box;
	}

	protected static void Floor() => Box(new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200));

	/// <summary>
	/// Runs frames until the condition holds, for at most that many seconds; whether it holds.
	/// </summary>
	protected static bool RunUntil(Func<bool> condition, float seconds)
	{
		for (int frames = (int)(seconds * 50); frames > 0 && !condition(); frames--) Host.Frame();
		return condition();
	}

	/// <summary>
	/// A gun that fires solid bullets tagged Bullet at speed 20, not yet active.
	/// </summary>
	protected static T Gun<T>() where T : Component
	{
		T gun = Make<T>(typeof(AudioSource), typeof(Animation));
		Set(gun, "bullet", Prefab("Bullet", typeof(Rigidbody), typeof(BoxCollider)).GetComponent<Rigidbody>());
		Set(gun, "muzzleFlash", Prefab("Flash"));
		Set(gun, "speed", 20);
		Set(gun, "bulletGUI", Text());
		Set(gun, "pistolSound", new AudioClip());
		return gun;
	}

	protected static void Click(string button)
	{
		Host.Press(button);
		Host.Frame();
		Host.Release(button);
	}

	protected static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

	protected static object Get(object target, string field) =>
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
}
