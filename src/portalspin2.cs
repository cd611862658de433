/*
 * Tumbles the object at speed degrees per second and writes the EnemyAI kill count to killpoint
 * each frame. From 25 kills it draws an activation message at a fixed screen spot.
 */
using UnityEngine;

public class portalspin2 : MonoBehaviour
{
public float speed = 200;
public GUIText killpoint;
public EnemyAI EnemyPoints;

private string prefix = "Kills: "; 
private string suffix = "2";

public void Update()
{
  	float r = Time.deltaTime * speed;
  	transform.Rotate (r, 0, r);
	
	killpoint.text = prefix + EnemyAI.count;
}

public void OnGUI ()
{
	if(EnemyAI.count >= 25)
	GUI.Label(new Rect(570,300,400,350), "Good Job! The portal is activated!");
}

public void Main ()
{
	EnemyAI.count = 0;
	OldEnemyAI.count = 0;
	EnemyAI.count = 0;
}
}
