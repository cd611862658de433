/*
 * Keeps the Appears capsule solid and Station hidden until EnemyAI.count reaches 36; from then
 * Update makes the capsule a trigger and shows Station, and entering the trigger loads level 4.
 */
using System;
using UnityEngine;
[System.Serializable]
public class insideportal4 : MonoBehaviour {
	public float speed = 200.0f;
	public Collider Appears;
	public Renderer Station;
	public void Start () {
		((CapsuleCollider)Appears.GetComponent(typeof(CapsuleCollider))).isTrigger = false;
		((Renderer)Station.GetComponent(typeof(Renderer))).enabled = false;
	}
	public void Update () {
		if (EnemyAI.count < 36) {
			return;
		}
		((CapsuleCollider)Appears.GetComponent(typeof(CapsuleCollider))).isTrigger = true;
		((Renderer)Station.GetComponent(typeof(Renderer))).enabled = true;
	}
	public void OnTriggerEnter () {
		if (EnemyAI.count < 36) {
			return;
		}
		Application.LoadLevel(4);
	}
	public void Main () {
	}
}
