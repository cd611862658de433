/*
 * Turns the sorcerer object one degree at a time each frame. When this character controller hits
 * an object tagged "Bullet", it plays a death animation and then removes this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SorcererScript : MonoBehaviour
{
    private EnemyAI sorcererAI;
    public float attackTurnTime = 0.7f;
    public Transform target;
   public float rotateSpeed = 120.0f;
            public GameObject sorcerer;
            public float angle = 180;
     private CharacterController characterController;
     public static int count = 0;
   public IEnumerator OnControllerColliderHit(ControllerColliderHit hit){
        if(hit.gameObject.tag == "Bullet")
               {
                animation.CrossFade ("SorcererDeath");
                // The 1.7-second wait lets the SorcererDeath crossfade play before the object is
                // destroyed.
                yield return new WaitForSeconds(1.7f);
                Destroy(gameObject);
                }
    }
        public void Update () {
        float timer;
      timer = 0;
     
      Vector3 targetRotation;
     
     
  // The loop runs within a single frame and ends only once angle is 5 or less and timer has
  // reached attackTurnTime; from the starting angle of 180, that is at least 175 one-degree turns.
  while(angle > 5 || timer < attackTurnTime){
   var facingDirection = Mathf.Clamp01((90 - angle) / 90);
    sorcerer.transform.Rotate(0, 1, 0);
    angle -= 1;
 
    timer += Time.deltaTime;    
    }
 
                }
                 public void Main () {
                  characterController = GetComponent<CharacterController>();
                 }
}
