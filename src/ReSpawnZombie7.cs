/*
 * Spawns zombie prefabs on timers until the shared enemy count reaches 70. Six coroutines run side
 * by side, and each one waits its delay and spawns its prefab while dead stays true.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class ReSpawnZombie7 : MonoBehaviour {
	/// <summary>
	/// Needs at least six entries, because Start passes indices 0 to 5.
	/// </summary>
	public GameObject[] wakeUpZombie;
	public bool dead;
	
	public ReSpawnZombie7 () {
		dead = true;
	}
	
	public void Start () {
		// Index 0 spawns every 15 seconds and index 1 every 50.
		StartCoroutine(Respawn(0,15));
		StartCoroutine(Respawn(1,50));
		StartCoroutine(Respawn(2,15));
		StartCoroutine(Respawn(3,30));
		StartCoroutine(Respawn(4,50));
		StartCoroutine(Respawn(5,40));
	}
	
	public IEnumerator Respawn ( int zombieNumber , float delay  ) {
		while ( dead  ) {
			yield return new WaitForSeconds ( delay );
			if ( EnemyAI.count < 70 )			{
				Instantiate ( wakeUpZombie[zombieNumber] );
			}
			else			{
				// Clears the shared flag, so every loop stops at its next check.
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
