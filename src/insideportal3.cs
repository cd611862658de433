/*
 * Keeps the portal solid and the station hidden until EnemyAI.count reaches 37. From then on, each
 * frame makes Appears's capsule collider a trigger and shows the station, and entering the trigger
 * loads scene 3.
 */
using UnityEngine;

[System.Serializable]
public class insideportal3 : MonoBehaviour
{
     public float speed = 200.0f;
        public Collider Appears;
        public Renderer Station;
        public void Start () {
         // As a non-trigger, the collider blocks objects instead of reporting entries until Update
         // opens it.
         Appears.GetComponent<CapsuleCollider>().isTrigger = false;
        Station.GetComponent<Renderer>().enabled= false;
     }
    public void Update () {
            if (EnemyAI.count >= 37){
        Appears.GetComponent<CapsuleCollider>().isTrigger = true;
        Station.GetComponent<Renderer>().enabled= true;
    }
       }
   public void OnTriggerEnter () {
        if (EnemyAI.count >= 37){
      Application.LoadLevel(3);
    }
}
 public void Main () {
    }
}
