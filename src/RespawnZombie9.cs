/*
 * Spawns zombie prefabs on eight timed coroutines until the shared enemy count reaches 94. Each
 * loop waits its own delay before each spawn, and one shared flag stops them all.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class RespawnZombie9 : MonoBehaviour {
	/// <summary>
	/// Needs eight entries, one for each coroutine index.
	/// </summary>
	public GameObject[] wakeUpZombie;
	public bool dead;
	
	public RespawnZombie9 () {
		dead = true;
	}
	
	public void Start () {
		StartCoroutine(Respawn(0,15));
		StartCoroutine(Respawn(1,50));
		StartCoroutine(Respawn(2,15));
		StartCoroutine(Respawn(3,30));
		StartCoroutine(Respawn(4,50));
		StartCoroutine(Respawn(5,40));
		StartCoroutine(Respawn(6,47));
		// Index 7 repeats every 55 seconds.
		StartCoroutine(Respawn(7,55));
	}
	
	public IEnumerator Respawn ( int zombieNumber , float delay  ) {
		while ( dead  ) {
			yield return new WaitForSeconds ( delay );
			if ( EnemyAI.count < 94 )			{
				Instantiate ( wakeUpZombie[zombieNumber] );
			}
			else			{
				// Clearing the shared flag ends every loop at its next check.
				dead = false;
			}
		}
		yield break;
	}
	
	public void LevelEnd () {
		StopAllCoroutines();
	}
	
	public void DestroyZombie ( GameObject dead ) {
		Destroy ( dead.gameObject );
	}
	
	public void Main () {
	}
}
