/*
 * Draws a Continue button on every GUI pass; clicking it loads scene index 0.
 */
using UnityEngine;

[System.Serializable]
public class LoadStage : MonoBehaviour 
{
	void OnGUI() {
		if(GUI.Button(new Rect(250,400,100,20), "Continue")) {
			Application.LoadLevel(0);
		}
	}
}
