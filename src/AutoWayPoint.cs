using System;
using UnityEngine;

/// <summary>
/// A waypoint that patrolling zombies walk between, holding the waypoints it connects to.
/// </summary>
[Serializable]
public class AutoWayPoint : MonoBehaviour
{
	public UnityScript.Lang.Array connected = new UnityScript.Lang.Array();

	/// <summary>
	/// The nearest of all waypoints in the scene, or null when there is none.
	/// </summary>
	public static AutoWayPoint FindClosest(Vector3 pos)
	{
		AutoWayPoint closest = null;
		float closestDistance = float.PositiveInfinity;
		foreach (AutoWayPoint waypoint in UnityEngine.Object.FindObjectsOfType(typeof(AutoWayPoint)))
		{
			float distance = Vector3.Distance(waypoint.transform.position, pos);
			if (distance < closestDistance)
			{
				closestDistance = distance;
				closest = waypoint;
			}
		}
		return closest;
	}

	public void Main()
	{
	}
}
