/*
 * Spawns copies of seven zombie prefabs, each on its own repeating delay, while EnemyAI.count
 * stays below 32. Any loop that sees 32 or more clears the shared dead flag, and each loop exits
 * when it next tests that flag.
 */
using UnityEngine;
using System.Collections;

public class respawnZombie3 : MonoBehaviour
{
	public GameObject[] wakeUpZombie;
	public bool dead = true;
	public void Start()
	{
		StartCoroutine(Respawn (0, 15));
		StartCoroutine(Respawn (1, 60));
		StartCoroutine(Respawn (2, 30));
		StartCoroutine(Respawn (3, 20));
		StartCoroutine(Respawn (4, 50));
		// Slot 5 spawns every 90 seconds.
		StartCoroutine(Respawn (5, 90));
		StartCoroutine(Respawn (6, 40));
	}
	
	public IEnumerator Respawn (int zombieNumber, float delay)
	{
	
		while(dead == true)
		{
		yield return new WaitForSeconds(delay);
		
		if(EnemyAI.count < 32)
		Instantiate (wakeUpZombie [zombieNumber]);
		
		else dead = false;
		}
	} 
	
	public void LevelEnd ()
	{
		StopAllCoroutines ();
	}
}
