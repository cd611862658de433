/*
 * Tracks the player's hit points and kill score, redraws them into GUIText elements each late
 * frame, and handles death. Enemies call ApplyDamage by message; when hit points fall below zero,
 * Die disables every MonoBehaviour on the object and its children, plays the death sound and
 * reloads the current level with a red fade.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSPlayer1 : MonoBehaviour
{
	public float maximumHitPoints = 100f;

	public int hitPoints = 100;

	public GUIText healthtext;

	public GUIText countdown;

	public int Levels = 4;

	public float timeLeft;

	public AudioClip playerDeathSound;

	public object thisSecond;

	public int lastSecond;

	public float roundTime = 200f;

	public GUIText killpoints;

	private string prefix = "KillPoints: ";

	public int raisePoints = 120;

	public bool kills = true;

	public void Awake()
	{
		UpdateGUI();
	}

	public void Start()
	{
		Screen.lockCursor = true;
		Profiler.logFile = "mylog.log";
		Profiler.enabled = true;
	}

	public void ApplyDamage(float damage)
	{
		// Damage lands only while hitPoints is non-negative, and the result is truncated: 100
		// minus 1.5 gives 98. Exactly 0 still counts as alive.
		if (hitPoints >= 0)
		{
			hitPoints = (int)(hitPoints - damage);
			if (hitPoints < 0)
			{
				Die();
			}
		}
	}

	public bool Die()
	{
		Component[] componentsInChildren = GetComponentsInChildren(typeof(MonoBehaviour));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			MonoBehaviour monoBehaviour = componentsInChildren[i] as MonoBehaviour;
			if ((bool)monoBehaviour)
			{
				monoBehaviour.enabled = false;
			}
		}
		audio.PlayOneShot(playerDeathSound);
		LevelLoadFade1.FadeAndLoadLevel(Application.loadedLevel, Color.red, 2f);
		bool result = default(bool);
		return result;
	}

	public void LateUpdate()
	{
		Screen.lockCursor = true;
		UpdateGUI();
	}

	public void UpdateGUI()
	{
		healthtext.text = "Health:" + hitPoints;
		if (kills)
		{
			// checked makes an overflowing product throw instead of wrapping; 3 kills at 120 each
			// show "KillPoints: 360".
			killpoints.text = prefix + checked(EnemyAI.count * raisePoints);
		}
		if (hitPoints == -10)
		{
			audio.PlayOneShot(playerDeathSound);
		}
	}

	public void OnGUI()
	{
		// The timeout message takes priority over the death message.
		if (roundTime < 1f)
		{
			GUI.Label(new Rect(570f, 300f, 400f, 350f), "You Ran Out Of Time");
		}
		else if (hitPoints < 0)
		{
			GUI.Label(new Rect(570f, 300f, 400f, 350f), "You were killed!!!");
		}
	}

	public void Main()
	{
		// Resets the static kill counters of both enemy classes.
		EnemyAI.count = 0;
		OldEnemyAI.count = 0;
		EnemyAI.count = 0;
	}
}
