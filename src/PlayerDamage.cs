/*
 * Trigger zone that hurts the player: entering with an FPSPlayer1 plays the attack animation,
 * applies 7 damage and plays a pain sound. Reset gives the object a trigger collider, and Detonate
 * destroys Player and spawns deadReplacement posed like this hierarchy.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerDamage : MonoBehaviour {

    public GameObject Player;
    public Transform deadReplacement;
    public AudioClip painSmall;
    
    	public void OnTriggerEnter (Collider col)
	{
		FPSPlayer1 player = col.GetComponent(typeof(FPSPlayer1)) as FPSPlayer1;
			if (player)
			{
		    animation.CrossFade("attack");
				player.ApplyDamage (7);
			          audio.PlayOneShot(painSmall);	
			}

	}

	public void Reset () {
		// make sure we always have a collider
		if (null == collider)
			gameObject.AddComponent(typeof(CapsuleCollider));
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
		// Walks the destination's children and matches source children by name at each level;
		// unmatched children keep their own pose.
		foreach (Transform child in dst) {
			// Match the transform with the same name
			Transform curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse (curSrc, child);
			}
		}
	}
}
