/*
 * Hides the points text for two seconds while the round text shows. It then removes the round
 * text, shows the points text and removes it after two more seconds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class RoundDisappear10 : MonoBehaviour {
	public GUIText Round10;
	public GUIText GetPoints;
	
	public RoundDisappear10 () {
	}
	
	public IEnumerator Start () {
		GetPoints.GetComponent<GUIText>().enabled = false;
		yield return new WaitForSeconds ( 2 );
		// Removes the text component alone, leaving its object.
		Destroy ( Round10 );
		GetPoints.GetComponent<GUIText>().enabled = true;
		yield return new WaitForSeconds ( 2 );
		Destroy ( GetPoints );
	}
	
	public void Main () {
	}
}
