/*
 * Spawns two prefabs forever on fixed timers, one every 15 seconds and the other every 20, with no
 * count cap.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class RespawnWomenZombie : MonoBehaviour {
	public GameObject wakeUpWomenZombie;
	public GameObject wakeUpWomenZombie1;
	
	public RespawnWomenZombie () {
	}
	
	public void Start () {
		StartCoroutine(reSpawn());
		StartCoroutine(reSpawn2());
	}
	
	public IEnumerator reSpawn () {
		while ( true  ) {
			// The first spawn comes 15 seconds after Start, not at once.
			yield return new WaitForSeconds ( 15 );
			Instantiate ( wakeUpWomenZombie );
		}
	}
	
	public IEnumerator reSpawn2 () {
		while ( true  ) {
			yield return new WaitForSeconds ( 20 );
			Instantiate ( wakeUpWomenZombie1 );
		}
	}
	
	public void Main () {
	}
}
