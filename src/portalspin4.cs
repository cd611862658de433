/*
 * Tumbles the object at speed degrees per second and shows the EnemyAI kill count each frame. It
 * draws the activation message once the count reaches 36.
 */
using UnityEngine;

public class portalspin4 : MonoBehaviour
{
public float speed = 200;
public GUIText killpoint;

private string prefix = "Kills: "; 

public void Update()
{
  	float r = Time.deltaTime * speed;
  	transform.Rotate (r, 0, r);
	
	killpoint.text = prefix + EnemyAI.count;
}

public void OnGUI ()
{
	if(EnemyAI.count >= 36)
	GUI.Label(new Rect(600,300,400,350), "Good Job! The portal is activated!");
}
public void Main ()
{
	EnemyAI.count = 0;
	OldEnemyAI.count = 0;
}
}
