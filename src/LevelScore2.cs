/*
 * Each frame Update hides the win text and starts StageFinish; at EnemyAI.count 21 or above the
 * text shows, Zombie-tagged objects are destroyed and scene 3 loads after four seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelScore2 : MonoBehaviour 
{
	public EnemyAI Score;
	public GUIText WinText; 
		
	void Update () {
		((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=false;
		
		StartCoroutine(StageFinish());
	}

	public IEnumerator StageFinish() {
		if (EnemyAI.count >= 21)
		{
			((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=true;
			var zombOBJ = GameObject.FindGameObjectsWithTag ("Zombie");	
			foreach (var zOBJ in zombOBJ){
				Destroy(zOBJ);
			}
			yield return new WaitForSeconds(4);
			Application.LoadLevel(3);


		}
		// Only the exact count 21, not higher, disables this object's own EnemyAI component.
		if (EnemyAI.count == 21)
		{
			((EnemyAI)GetComponent(typeof(EnemyAI))).enabled = false;
		}
			
		yield return 0;			
	}
}
