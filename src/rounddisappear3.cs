/*
 * On start, hides the points text, removes the round text after two seconds, then shows the points
 * text for two more seconds.
 */
using UnityEngine;

[System.Serializable]
public class rounddisappear3 : MonoBehaviour
{
	public GUIText Round4;
	public GUIText GetPoints;
	public System.Collections.IEnumerator Start ()
	{
		GetPoints.GetComponent<GUIText>().enabled = false;
		yield return new WaitForSeconds(2);
		// Destroys only the GUIText component, so its GameObject stays in the scene.
		Object.Destroy(Round4);
		GetPoints.GetComponent<GUIText>().enabled = true;
		yield return new WaitForSeconds(2);
		Object.Destroy(GetPoints);
	}
	public void Main ()
	{
	}
}
