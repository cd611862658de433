/*
 * Spawns zombie prefabs on six timed coroutines until the shared enemy count reaches 13. When any
 * loop sees the cap, it clears dead, and that ends all six loops.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class RespawnZombie : MonoBehaviour {
	public GameObject[] wakeUpZombie;
	public bool dead;
	
	public RespawnZombie () {
		// dead starts true, and this is what keeps the loops running.
		dead = true;
	}
	
	public void Start () {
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
			// A wait that ends with 13 or more counted enemies stops spawning for every loop.
			if ( EnemyAI.count < 13 )			{
				Instantiate ( wakeUpZombie[zombieNumber] );
			}
			else			{
				dead = false;
			}
		}
		yield break;
	}
	
	public void LevelEnd () {
		// Stops the loops at once, instead of waiting for their next check.
		StopAllCoroutines();
	}
	
	public void DestroyZombie ( GameObject dead ) {
		Destroy ( dead.gameObject );
	}
	
	public void Main () {
	}
}
