/*
 * Each frame casts a 0.1-unit ray forward. On a hit, it records the hit point and a rotation whose
 * up axis matches the surface normal, then removes this object and spawns ob there.
 */
using UnityEngine;

[System.Serializable]
public class explosion : MonoBehaviour
{
    public Transform ob;
 public Vector3 point;
     public Quaternion explosionRotation;
     
     public void Update ()
     {
          RaycastHit target;
        var forward = transform.TransformDirection(Vector3.forward);
        if (Physics.Raycast(transform.position, forward, out target, 0.1f)) {
            point = target.point;
                explosionRotation = Quaternion.FromToRotation(Vector3.up, target.normal);
                Explode ();
        }
    }
  
 public void Explode () {
 
 
            // Destroy takes effect at the end of the frame, so the Instantiate below still runs.
            Destroy(gameObject);
            Object clone = Instantiate(ob, point,explosionRotation);
 }
   
    public void Main () {
    }
}
