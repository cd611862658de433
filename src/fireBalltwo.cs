/*
 * Fires projectile clones automatically from Update, at most once every reloadTime seconds, until
 * ammoCount reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class fireBalltwo : MonoBehaviour
{
        public Rigidbody projectile;
        public float initialSpeed = 20.0f;
        public float reloadTime = 3.7f;
        public float ammoCount = 200.0f;
        /// <summary>
        /// With -10, the first shot fires at once, because -10 + 3.7 is below any Time.time.
        /// </summary>
        private float lastShot = -10.0f;
       
        public void Fireagain() {
       
                if (Time.time > reloadTime + lastShot && ammoCount > 0) {
                        Rigidbody instantiatedProjectile = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
                        // The local vector (0, 0, -170) becomes world space, so the clone flies
                        // backward along this object's z axis at 170 units per second.
                        instantiatedProjectile.velocity = transform.TransformDirection( new Vector3 (0, 0,-170));
                               
                        lastShot = Time.time;
                        // With 200 ammo and a 3.7 s reload, firing stops after 200 shots, roughly
                        // 740 seconds.
                        ammoCount -= 1;
                }
        }
        public void Update() {
               
                Fireagain();
        }
     public void OnCollisionEnter (Collision other) {
     if (other!=null)  Destroy(projectile);
     }

    public void Main () {
    }
}
