/*
 * Every frame Update hides the win text and starts StageFinish; once static EnemyAI.count reaches
 * 13, StageFinish shows the text again, destroys all Zombie-tagged objects, calls
 * EndStage.LevelEnd, then loads scene 2 after four seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelScore : MonoBehaviour 
{
	public EnemyAI Score;
	public Renderer[] stopAllZombies;
	public GUIText WinText; 
	public RespawnZombie EndStage;
		
	void Update () {
		((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=false;
		
		// Starts a fresh coroutine on every frame.
		StartCoroutine(StageFinish());
	}

	public IEnumerator StageFinish() {
		if (EnemyAI.count >= 13)
		{
			((GUIText)WinText.GetComponent(typeof(GUIText))).enabled=true;
			var zombOBJ = GameObject.FindGameObjectsWithTag ("Zombie");	
			foreach (var zOBJ in zombOBJ){
				Destroy(zOBJ);
			}
			EndStage.LevelEnd();
			yield return new WaitForSeconds(4);
			Application.LoadLevel(2);


		}
		if (EnemyAI.count == 13)
		{
			gameObject.active = false;
		}
			
		yield return 0;			
	}
}
