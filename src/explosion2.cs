/*
 * Each frame casts a 0.1-unit ray forward. On a hit, it stores the hit point and a rotation whose
 * up axis follows the surface normal, then destroys this object without spawning anything.
 */
using UnityEngine;

[System.Serializable]
public class explosion2 : MonoBehaviour
{
    public Transform explosion;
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
 
            Destroy(gameObject);
 }
  public void Main () {
    }
}
