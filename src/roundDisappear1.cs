/*
 * Hides GetPoints, and two seconds later destroys the Round2 text component and shows GetPoints.
 * GetPoints is destroyed two seconds after that.
 */
using UnityEngine;
using System.Collections;

public class roundDisappear1 : MonoBehaviour
{
public GUIText Round2;
public GUIText GetPoints; 


public IEnumerator Start ()
{	
	((GUIText)GetPoints.GetComponent(typeof(GUIText))).enabled = false;
	yield return new WaitForSeconds(2);
	
	Destroy(Round2); 
	((GUIText)GetPoints.GetComponent(typeof(GUIText))).enabled = true;
	yield return new WaitForSeconds(2);
	
	Destroy(GetPoints); 
}
}
