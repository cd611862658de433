/*
 * Spawns copies of seven zombie prefabs on separate repeating delays while fewer than 43 kills are
 * counted. At 43 or more the shared dead flag is cleared and each loop exits at its next flag
 * test.
 */
using UnityEngine;
using System.Collections;

public class respawnZombie4 : MonoBehaviour
{
	public GameObject[] wakeUpZombie;	public bool dead = true;
	public void Start()
	{
		StartCoroutine(Respawn (0, 40));
		StartCoroutine(Respawn (1, 20));
		StartCoroutine(Respawn (2, 28));
		// Slot 3 spawns every 120 seconds.
		StartCoroutine(Respawn (3, 120));
		StartCoroutine(Respawn (4, 30));
		StartCoroutine(Respawn (5, 90));
		StartCoroutine(Respawn (6, 50));
	}
	
	public IEnumerator Respawn (int zombieNumber, float delay)
	{
	
		while(dead == true)
		{
		yield return new WaitForSeconds(delay);
		
		if(EnemyAI.count < 43)
		Instantiate (wakeUpZombie [zombieNumber]);
		
		else dead = false;
		}
	} 
	
	public void LevelEnd ()
	{
		StopAllCoroutines ();
	}
}
