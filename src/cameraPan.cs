/*
 * Yaws this object with horizontal mouse movement; for example, a Mouse X of 2 at 0.02 s per frame
 * turns 2 × 10 × 0.02 = 0.4 degrees.
 */
using UnityEngine;

[System.Serializable]
public class cameraPan : MonoBehaviour
{
    public float CameraSpin = 10; 
public void LateUpdate () { 
      float x = Input.GetAxis("Mouse X"); 
    transform.Rotate(0, x * CameraSpin * Time.deltaTime, 0); 
   }
    public void Main () {
    }
}
