/*
 * Deals 7 damage to any FPSPlayer1 that enters this trigger and plays painSmall from this object's
 * AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class ZombieAttackCollider : MonoBehaviour
{
     public GameObject Player;
    public Transform deadReplacement;
    public AudioClip painSmall;
    public void OnTriggerEnter (Collider col) {
        FPSPlayer1 damageReciever = col.GetComponent<FPSPlayer1>();
        if(damageReciever)
        {
             damageReciever.ApplyDamage(7);
            audio.PlayOneShot(painSmall);
        }
    }
   
    public void Reset () {
        // Unity calls Reset when the component is added or reset in the editor; it makes sure a
        // trigger collider exists so that OnTriggerEnter can fire.
        if (collider == null)
            gameObject.AddComponent<CapsuleCollider>();
        collider.isTrigger = true;
    }
     public void Main () {
      }
}
