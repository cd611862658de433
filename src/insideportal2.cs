/*
 * When something enters while Appears's capsule collider is a trigger, plays portalSound on the
 * entering object's AudioSource and loads scene 2 after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class insideportal2 : MonoBehaviour
{
    public Collider Appears;
    public AudioClip portalSound;
 public IEnumerator OnTriggerEnter (Collider other) {
    if (Appears.GetComponent<CapsuleCollider>().isTrigger == true)
    {
    
      other.audio.PlayOneShot(portalSound);
      yield return new WaitForSeconds(1.5f);
      Application.LoadLevel(2);
    }
    }
     public void Main () {
    }
}
