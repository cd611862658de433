/*
 * Shows the round banner, then the points banner: GetPoints stays hidden while Round8 shows for
 * two seconds, then GetPoints shows for two seconds before its component is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoundDisappear8 : MonoBehaviour
{
   public GUIText Round8;
    public GUIText GetPoints;
    public IEnumerator Start() {
        GetPoints.GetComponent<GUIText>().enabled = false;
        yield return new WaitForSeconds(2);
        // Destroying the GUIText component removes only that text, not its GameObject.
        Destroy (Round8);
        GetPoints.GetComponent<GUIText>().enabled = true;
        yield return new WaitForSeconds(2);
        Destroy(GetPoints);
    }
    public void Main () {
    }
}
