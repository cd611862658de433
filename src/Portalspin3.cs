/*
 * Spins the object about its X and Z axes at speed degrees per second and shows EnemyAI.count as
 * the Kills text. At 34 or more kills OnGUI shows the activation message, and Main resets the
 * static kill counters.
 */
using System;
using UnityEngine;

[Serializable]
public class Portalspin3 : MonoBehaviour {

    public float speed = 200;
    public GUIText killpoints3;
    public EnemyAI EnemyPoints3;
    private string prefix = "Kills: ";

 public void Update () {
  float distance = Time.deltaTime * speed;
 transform.Rotate(distance,0,distance);
 
 
 killpoints3.text = prefix + EnemyAI.count;
 				
}


 public void OnGUI() {
    if (EnemyAI.count >= 34) {
              GUI.Label(new Rect(570,300,400,350),"Good Job! The portal is activated!");
    }
 }

public void Main() {
    EnemyAI.count = 0;
    OldEnemyAI.count = 0;
    EnemyAI.count = 0;
 }
}
