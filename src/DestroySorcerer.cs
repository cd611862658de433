/*
 * When a collider tagged Bullet or Bullet2 enters this trigger, it plays the sorcerer death
 * animation and sound. After a delay it destroys the sorcerer object and increments the shared
 * EnemyAI.count.
 */
using System;
using UnityEngine;
using System.Collections;
using Enumerable = System.Linq.Enumerable;

[Serializable]
public class DestroySorcerer : MonoBehaviour
{
    public GameObject sorcerer;

    public AudioClip sorcererDeathSound;
    
    public DestroySorcerer() {}
    
    /// <summary>
    /// Runs as a coroutine. Bullet waits 1.5 seconds and Bullet2 waits one second; any other tag
    /// ends it without effect.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bullet")
        {
            animation.CrossFade("SorcererDeath");
            audio.PlayOneShot(this.sorcererDeathSound);
            yield return new WaitForSeconds(1.5f);
            UnityEngine.Object.Destroy(this.sorcerer);
            EnemyAI.count++;
        }
        else if (other.gameObject.tag == "Bullet2")
        {
            animation.CrossFade("SorcererDeath");
            audio.PlayOneShot(this.sorcererDeathSound);
            yield return new WaitForSeconds(1f);
            UnityEngine.Object.Destroy(this.sorcerer);
            EnemyAI.count++;
        }
        yield break;
    }
    
    public void Main() {}
}
