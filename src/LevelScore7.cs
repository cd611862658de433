/*
 * Update hides the win text each frame and starts StageFinish, which at EnemyAI.count 70 or more
 * shows it, clears Zombie-tagged objects and loads scene 8 after four seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelScore7 : MonoBehaviour 
{
	public EnemyAI Score;
	public GUIText WinText; 
		
	void Update () {
		((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=false;
		
		StartCoroutine(StageFinish());
	}

	public IEnumerator StageFinish() {
		if (EnemyAI.count >= 70)
		{
			((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=true;
			// Only active objects are returned, so inactive zombies stay.
			var zombOBJ = GameObject.FindGameObjectsWithTag ("Zombie");	
			foreach (var zOBJ in zombOBJ){
				Destroy(zOBJ);
			}
			yield return new WaitForSeconds(4);
			Application.LoadLevel(8);
		}
		yield return 0;			
	}
}
