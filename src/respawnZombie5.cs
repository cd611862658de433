/*
 * Spawns copies of seven zombie prefabs on separate repeating delays until EnemyAI.count reaches
 * 50. At that point the shared dead flag clears and each loop exits at its next test.
 */
using UnityEngine;
using System.Collections;

public class respawnZombie5 : MonoBehaviour
{
	public GameObject[] wakeUpZombie;
	public bool dead = true;
	public void Start()
	{
		StartCoroutine(Respawn (0, 40));
		StartCoroutine(Respawn (1, 20));
		StartCoroutine(Respawn (2, 28));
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
		
		if(EnemyAI.count < 50)
		Instantiate (wakeUpZombie [zombieNumber]);
		
		else dead = false;
		}
	} 
	
	/// <summary>
	/// Stops every spawn loop at once, without waiting for the kill limit.
	/// </summary>
	public void LevelEnd ()
	{
		StopAllCoroutines ();
	}
}
