/*
 * Spawns copies of six zombie prefabs, each slot on its own repeating delay, while fewer than 21
 * kills are counted. Reaching 21 clears the shared dead flag, which ends each loop when it next
 * tests it.
 */
using UnityEngine;
using System.Collections;

public class respawnZombie2 : MonoBehaviour
{
	public GameObject[] wakeUpZombie;
	public bool dead = true;
	public void Start()
	{
		StartCoroutine(Respawn (0, 15));
		// Slot 1 spawns at 50, 100, 150 seconds after Start, and so on.
		StartCoroutine(Respawn (1, 50));
		StartCoroutine(Respawn (2, 15));
		StartCoroutine(Respawn (3, 30));
		StartCoroutine(Respawn (4, 50));
		StartCoroutine(Respawn (5, 40));
	}
	
	public IEnumerator Respawn (int zombieNumber, float delay)
	{
	
		while(dead == true)
		{
		yield return new WaitForSeconds(delay);
		
		if(EnemyAI.count < 21)
		Instantiate (wakeUpZombie [zombieNumber]);
		
		else dead = false;
		}
	} 
	
	public void LevelEnd ()
	{
		StopAllCoroutines ();
	}
}
