/*
 * Every frame, Fire checks reload time and ammo, then plays fireBallSound and launches a
 * projectile clone at 150 units per second, backward along this object's z axis.
 */
using UnityEngine;

[System.Serializable]
public class fireball : MonoBehaviour
{
          public Rigidbody projectile;
        /// <summary>
        /// These settings are boxed objects that Fire casts back to float; storing anything but a
        /// float, such as an int or a double, makes those casts throw.
        /// </summary>
        public object initialSpeed;
        public object reloadTime;
        public object ammoCount;
        public AudioClip fireBallSound;
/// <summary>
/// Awake runs before the first Update, so every boxed value is set before Fire unboxes it.
/// </summary>
public void Awake () {
        initialSpeed = 20.0f;
        reloadTime = 3.7f ;
        ammoCount = 200f ;
        lastShot = -10.0f;
        }
        private object lastShot;
        public void Fire() {
       
                if (Time.time > (float)reloadTime + (float)lastShot && (float)ammoCount > 0) {
                audio.PlayOneShot(fireBallSound);
                        Rigidbody instantiatedProjectile = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
                        instantiatedProjectile.velocity = transform.TransformDirection( new Vector3 (0, 0,-150));
                               
                        lastShot = Time.time;
                        // The decrement unboxes, subtracts, and boxes a new float back into
                        // ammoCount.
                        ammoCount = (float)ammoCount - 1;
                }
        }
        public void Update() {
               
                Fire();
        }
     public void OnCollisionEnter (Collision other) {
     if (other!=null)  Destroy(projectile);
     }
   
    public void Main () {
    }
}
