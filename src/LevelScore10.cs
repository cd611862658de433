/*
 * Update hides the win text each frame and runs StageFinish, which from EnemyAI.count 100 upward
 * clears Zombie-tagged objects and loads scene 11 four seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelScore10 : MonoBehaviour 
{
	public EnemyAI Score;
	public GUIText WinText; 	
		
	void Update () {
		((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=false;
		
		StartCoroutine(StageFinish());
	}

	public IEnumerator StageFinish() {
		if (EnemyAI.count >= 100)
		{
			((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=true;
			var zombOBJ = GameObject.FindGameObjectsWithTag ("Zombie");	
			foreach (var zOBJ in zombOBJ){
				Destroy(zOBJ);
			}
			yield return new WaitForSeconds(4);
			Application.LoadLevel(11);



		} 
			
		yield return 0;			
	}
}
