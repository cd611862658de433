/*
 * Keeps the portal solid and the station hidden until EnemyAI.count reaches 31. From then on, each
 * frame makes Appears's capsule collider a trigger and shows the station, and entering the trigger
 * loads scene 5.
 */
using UnityEngine;

[System.Serializable]
public class insidePortal5 : MonoBehaviour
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
            if (EnemyAI.count >= 31){
        Appears.GetComponent<CapsuleCollider>().isTrigger = true;
        Station.GetComponent<Renderer>().enabled= true;
     
    }
   
    }
   public void OnTriggerEnter () {
   
       if (EnemyAI.count >= 31){
      Application.LoadLevel(5);
    }
}
 public void Main () {
    }
}
