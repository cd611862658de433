/*
 * Drives toward a looping route. GetWayPoints gathers the child transforms of waypointContainer
 * into waypoints. NavagateToWayPoint then turns the current target into inputSteer and
 * inputTorque, and moves on to the next waypoint once within 15 units, wrapping after the last.
 * GetWayPoints must run first, because waypoints is created only there.
 */
using UnityEngine;

[System.Serializable]
public class WayPoint : MonoBehaviour
{
      public GameObject waypointContainer;
      private UnityScript.Lang.Array waypoints;
      private int currentWaypoint = 0;
      private float inputSteer = 0.0f;
      private float inputTorque = 0.0f;
     

    public void OnDrawGizmos () {       
            // GetComponentsInChildren includes this object's own Transform, so the editor draws a
            // cube there too.
            foreach (Transform child in gameObject.GetComponentsInChildren(typeof(Transform)))
                    Gizmos.DrawCube(child.position, Vector3.one);       
      }
   
      public void GetWayPoints(){                                                       
            Component[] children = waypointContainer.GetComponentsInChildren ( typeof(Transform) );         
            waypoints = new UnityScript.Lang.Array();                                                  
           
            foreach(Transform child in children)
                  if(child != waypointContainer.transform)
                        waypoints[waypoints.length] = child;         
      }
     
      public void NavagateToWayPoint(){ 
            // The target is moved to this object's height and then put into local space, so x is
            // sideways and z is ahead.
            Vector3 relative = transform.InverseTransformPoint(new Vector3(((Transform)waypoints[currentWaypoint]).position.x,transform.position.y,((Transform)waypoints[currentWaypoint]).position.z));
            // For a relative position of (3, 0, 4), steer is 3 / 5 = 0.6, which is not below 0.5,
            // so torque is 0; for (0, 0, 20), steer is 0 and torque is 1.
            inputSteer = relative.x / relative.magnitude;
            if(Mathf.Abs(inputSteer) < .5f)
                  inputTorque =relative.z / relative.magnitude;
            else
                  inputTorque = 0;
           
            if(relative.magnitude < 15){
                  currentWaypoint++;
                  if(!(currentWaypoint < waypoints.length)) //were at the end so loop back
                        currentWaypoint = 0;
            }   
      }
     
      public void Update () {     
      }
       public void Main () {
        }
    }
