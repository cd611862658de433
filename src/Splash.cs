/*
 * Loads scene index 1 five seconds after the first frame, as long as turnoffSplash is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Splash : MonoBehaviour
{
    public bool turnoffSplash = true;
    public void Update () {
        // A new coroutine starts every frame, and the earliest one loads the scene first.
        StartCoroutine(WaitButton());
    }
   
   
   
    public IEnumerator WaitButton(){
        if(turnoffSplash){
            yield return new WaitForSeconds(5);
            Application.LoadLevel(1);
        }
    }
      public void Main () {
      }
}
