/*
 * Hides GetPoints, waits two seconds, then destroys the Round3 text component and shows GetPoints.
 * GetPoints is destroyed after two more seconds.
 */
using UnityEngine;
using System.Collections;

public class roundDisappear2 : MonoBehaviour
{
public GUIText Round3;
public GUIText GetPoints; 

public IEnumerator Start() 
{	
	((GUIText)GetPoints.GetComponent(typeof(GUIText))).enabled = false;
	yield return new WaitForSeconds(2);
	
	Destroy(Round3); 
	((GUIText)GetPoints.GetComponent(typeof(GUIText))).enabled = true;
	yield return new WaitForSeconds(2);
	
	Destroy(GetPoints); 
}
}
