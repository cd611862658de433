/*
 * Trigger zone like PlayerDamage that applies 13 damage to an entering FPSPlayer1 and plays a pain
 * sound without an attack animation. Detonate destroys Player and spawns deadReplacement posed to
 * match this object's hierarchy.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerDamage2 : MonoBehaviour {

    public GameObject Player;
    public Transform deadReplacement;
    public AudioClip painSmall;
    
    	public void OnTriggerEnter (Collider col)
	{
		FPSPlayer1 player = col.GetComponent(typeof(FPSPlayer1)) as FPSPlayer1;
			if (player)
			{
		        player.ApplyDamage (13);
			          audio.PlayOneShot(painSmall);	
			}

	}

	public void Reset () {
		// make sure we always have a collider
		if (null == collider)
			gameObject.AddComponent(typeof(CapsuleCollider));
		// Reset runs when the component is added or reset in the editor; the trigger flag makes
		// entering objects call OnTriggerEnter instead of colliding.
		collider.isTrigger = true;
	}
	
	// BOOM!
	public void Detonate () {
		Destroy(Player);
		if (deadReplacement != null) {
			Transform dead = Instantiate(deadReplacement, transform.position, transform.rotation) as Transform;
			CopyTransformsRecurse(transform, dead);
		}
	}

	public static void CopyTransformsRecurse (Transform src, Transform dst) {
		dst.position = src.position;
		dst.rotation = src.rotation;
		foreach (Transform child in dst) {
			// Match the transform with the same name
			Transform curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse (curSrc, child);
			}
		}
	}
}
