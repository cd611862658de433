/*
 * Draws a Start button and loads scene index 1 when it is clicked.
 */
using UnityEngine;

[System.Serializable]
public class StartStage : MonoBehaviour
{

     public void OnGUI() {
 
              // The left edge sits at Screen.width / 2.3, for example 500 pixels on a
              // 1150-pixel-wide screen.
              if (GUI.Button (new Rect (Screen.width / 2.3f, 400, 100, 20), "Start")) {
                Application.LoadLevel(1);
              }
       }
               public void Main () {
                }
}
