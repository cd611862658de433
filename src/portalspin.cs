/*
 * Tumbles the object on x and z at speed degrees per second and shows the shared EnemyAI kill
 * count each frame.
 */
using UnityEngine;

public class portalspin : MonoBehaviour
{
public float speed = 200;
public GUIText killpoints;

private string prefix = "Kills: "; 

public void Update()
{
  	float i = Time.deltaTime * speed;
  	transform.Rotate (i, 0, i);
	
	killpoints.text = prefix + EnemyAI.count;
}

public void Main ()
{
	EnemyAI.count = 0;
	OldEnemyAI.count = 0;
}

}
