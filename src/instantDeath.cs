/*
 * Trigger volume that deals 10000 damage to an FPSPlayer1 entering it and destroys anything else,
 * taking the rigidbody's object when there is one; Reset ensures a trigger collider exists.
 */
using System;
using UnityEngine;
[System.Serializable]
public class instantDeath : MonoBehaviour {
	public void OnTriggerEnter (Collider col) {
		FPSPlayer1 player = (FPSPlayer1)col.GetComponent(typeof(FPSPlayer1));
		if (player) {
			player.ApplyDamage(10000);
		} else {
			if (col.rigidbody) {
				UnityEngine.Object.Destroy(col.rigidbody.gameObject);
			} else {
				UnityEngine.Object.Destroy(col.gameObject);
			}
		}
	}
	public void Reset () {
		if ((this.collider == null)) {
			gameObject.AddComponent(typeof(BoxCollider));
		}
		this.collider.isTrigger = true;
	}
	public void Main () {
	}
}
