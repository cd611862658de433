/*
 * Trigger that deals 12 damage to any entering collider with an FPSPlayer1 component and plays a
 * pain sound.
 */
using UnityEngine;

[System.Serializable]
public class zombieAttackCollider2 : MonoBehaviour
{
	public GameObject Player;
	public Transform deadReplacement;
	public AudioClip painSmall;
	public void OnTriggerEnter (Collider col)
	{
		FPSPlayer1 sctrl = (FPSPlayer1)col.GetComponent(typeof(FPSPlayer1));
		if (sctrl) {
			sctrl.ApplyDamage(12);
			audio.PlayOneShot(painSmall);
		}
	}
	public void Reset ()
	{
		// Adds a capsule collider when none exists, so that the next line has a collider to mark
		// as a trigger.
		if (collider == null)
			gameObject.AddComponent(typeof(CapsuleCollider));
		collider.isTrigger = true;
	}
	public void Main ()
	{
	}
}
