/*
 * Third-person orbit camera: each LateUpdate adds mouse movement to yaw x and pitch y, clamps the
 * pitch, and places the camera on a ray behind the target position plus targetOffset. A raycast
 * along that ray against lineOfSightMask shortens the distance at walls, and SmoothDamp eases
 * currentDistance toward it. Start seeds the angles from the initial rotation.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Third Person Camera/Mouse Orbit")]
public class OrbitCamera : MonoBehaviour
{
			public Transform target;
			public Vector3 targetOffset = Vector3.zero;
			public float distance = 4.0f;
			public LayerMask lineOfSightMask = 0;
			public float closerRadius = 0.2f;
			public float closerSnapLag = 0.2f;
			public float xSpeed = 200.0f;
			public float ySpeed = 80.0f;
			public int yMinLimit = -20;
			public int yMaxLimit = 80;
			
			private float currentDistance = 10.0f;
			private float x = 0.0f;
			private float y = 0.0f;
			private float distanceVelocity = 0.0f;
			
			public void Start () {
				
				Vector3 angles = transform.eulerAngles;
				x = angles.y;
				y = angles.x;
				
				currentDistance = distance;
				
				if (rigidbody)
					rigidbody.freezeRotation = true;
			}
			
			//This is called by unity once per frame
			public void LateUpdate () {
				if (target) {
					// The 0.02 factor scales axis input; an axis value of 1 with xSpeed 200 turns
					// 4 degrees.
					x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
					y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
					
					y = ClampAngle (y, yMinLimit, yMaxLimit);
					
					Quaternion rotation = Quaternion.Euler (y, x, 0);
					
					Vector3 position = target.position + targetOffset;
					
					// Rotating the backward vector gives the direction from the target out to the
					// camera.
					Vector3 direction = rotation * -Vector3.forward;
					float wallDistance = AdjustLineOfSight(position, direction);
					currentDistance = Mathf.SmoothDamp(currentDistance, wallDistance, ref distanceVelocity, closerSnapLag * 0.3f);
					
					transform.rotation = rotation;
					transform.position = position + direction * currentDistance;
				}
			}

			public float AdjustLineOfSight (Vector3 target, Vector3 direction)
			{
				RaycastHit hit;
				if (Physics.Raycast (target, direction, out hit, distance, lineOfSightMask.value)) 
					return hit.distance - closerRadius;
					
				return distance;
			}
			
			//clamp angles between -360 and 360
			public static float ClampAngle (float angle, float min, float max)
			{
				// Wraps by one turn only; -370 becomes -10, which the default -20 to 80 limits
				// keep.
				if (angle < -360) angle += 360;
				if (angle > 360) angle -= 360;
				return Mathf.Clamp (angle, min, max);
			}
			
}
