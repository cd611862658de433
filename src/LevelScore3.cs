/*
 * Update hides the win text every frame and launches StageFinish, which from EnemyAI.count 32
 * shows the text, destroys each Zombie-tagged object and loads scene 4 four seconds on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelScore3 : MonoBehaviour 
{
	public EnemyAI Score;
	public GUIText WinText; 
		
	void Update () {
		((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=false;
		
		StartCoroutine(StageFinish());
	}

	public IEnumerator StageFinish() {
		if (EnemyAI.count >= 32)
		{
			((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=true;
			var zombOBJ = GameObject.FindGameObjectsWithTag ("Zombie");	
			foreach (var zOBJ in zombOBJ){
				Destroy(zOBJ);
			}
			yield return new WaitForSeconds(4);
			Application.LoadLevel(4);


		}
		// The EnemyAI on this object is turned off only when the count equals 32 exactly.
		if (EnemyAI.count == 32)
		{
			((EnemyAI)GetComponent(typeof(EnemyAI))).enabled = false;
		}
			
		yield return 0;			
	}
}
