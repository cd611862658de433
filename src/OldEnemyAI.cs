/*
 * Drives a zombie enemy that moves with a CharacterController. Start finds the Player-tagged
 * target if none is set, loops the walk animation, waits a random moment and then runs Attack.
 * Attack turns toward the target, charges it and punches when close, sending ApplyDamage and Slam
 * messages to the target. Patrol tracks AutoWayPoint nodes and hands off to Attack whenever
 * CanSeeTarget reports a clear line to the target. Bullet collisions play a death animation and
 * sound, destroy the zombie after a delay and raise a static kill counter, while Main caches the
 * controller that Attack moves and plays Bite when the target is near.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
[RequireComponent (typeof (CharacterController))]

public class OldEnemyAI : MonoBehaviour 
{
	/// <summary>
	/// Set by Attack once the target is more than 40 degrees off the heading and cleared by Main
	/// when the target is within attackDistance; while true, the turning phase also walks forward
	/// and the charge phase counts toward extraRunTime.
	/// </summary>
	public bool lostSight = false;
	/// <summary>
	/// Minimum seconds the turning phase of Attack lasts, even when the zombie already faces the
	/// target.
	/// </summary>
	public float attackTurnTime = 0.7f;
	public float rotateSpeed = 120.0f;
	public float attackDistance = 17.0f;
	public float extraRunTime = 2.0f;
	public int damage = 1;
	
	public FPSPlayer1 player; // We need a reference to the player here
	public GameObject Zombie;
	
	public float attackSpeed = 5.0f;
	public float attackRotateSpeed = 20.0f;
	
	public float idleTime = 1.6f;
	
	public Transform enemyDeathParticle;
	
	public Vector3 punchPosition = new Vector3 (
		0.4f,
		0.0f,
		0.7f
	);
	
	public float punchRadius = 1.1f;
	public AudioClip zombieDeathSound;
	public AudioClip zombieMoan;
	
	/// <summary>
	/// World-unit distance at which Patrol treats the current waypoint as reached and picks the
	/// next one.
	/// </summary>
	public float pickNextWaypointDistance = 2.0f;
	
	//THIS IS FOR THE PATROLLING ZOMBIES
	float attackAngle = 10.0f;
	bool isAttacking = false;
	float lastPunchTime = 0.0f;
	
	
	public float attackRange = 30.0f;

	//THIS IS FOR THE STANDING ZOMBIES AND THE TRACKING ZOMBIES
	public Transform target;
	private CharacterController characterController;

	/// <summary>
	/// Shared by every instance; raised on Bullet2 deaths and reset to zero by Portalspin3.Main.
	/// </summary>
	public static int count = 0;
	
	public IEnumerator Start ()
	{
		
		
		if (!target)
			target = GameObject.FindWithTag("Player").transform;
		
		animation.wrapMode = WrapMode.Loop;
		animation.Play("walk");

		// Random.value is 0 to 1, so zombies spawned together start attacking at staggered times.
		yield return new WaitForSeconds(UnityEngine.Random.value);
		yield return StartCoroutine (Attack());
	}

	public float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed)
	{
		// Compute relative point  and angles
		Vector3 relative = transform.InverseTransformPoint (targetPos);
		// Signed yaw to the target in degrees, positive to the right; a local point (1, 0, 1)
		// gives 45.
		float angle = Mathf.Atan2 (relative.x, relative.z) * Mathf.Rad2Deg;
		
		// Clamp it with the max rotation speed
		float maxRotation = rotateSpeed* Time.deltaTime;
		// With rotateSpeed 120 and a 0.02 second frame the turn is capped at 2.4 degrees, so a 45
		// degree offset takes many frames.
		float clampedAngle = Mathf.Clamp (angle, (maxRotation * -1), maxRotation);
		
		// Rotate
		transform.Rotate (0,clampedAngle,0);
		
		// Returns the unclamped angle so callers can see how far off they still are.
		return angle;
	}

	public IEnumerator Attack ()
	{
		isAttacking = true;
		
		// Starting at 180 guarantees the turning loop runs at least once.
		float angle = 180.0f;
		float runningTime = 0.0f;
		while (angle > 5.0f || runningTime < attackTurnTime)
		{
			runningTime += Time.deltaTime;
			angle = Mathf.Abs(RotateTowardsPosition(target.position, rotateSpeed));
			// Forward speed falls off with the angle: 0 degrees gives 1, 45 gives 0.5, 90 or more
			// gives 0.
			float forwardAmount = Mathf.Clamp01((90 - angle) / 90);
			
			if (lostSight)
			{
				animation.Play("walk");
				// Weight and playback speed of the walk clip both follow forwardAmount, so the
				// walk slows while turning.
				animation["walk"].weight = animation["walk"].speed = forwardAmount;
				
				Vector3 forward = transform.TransformDirection (Vector3.forward * attackSpeed * forwardAmount);
				characterController.SimpleMove(forward);
			}
			yield return null;
		}
		
		float lostSightTime = 0.0f;
		// lostSightTime only grows after lostSight is set, so the charge lasts extraRunTime
		// seconds past that point unless the stuck check ends it first.
		while (lostSightTime < extraRunTime)
		{
			angle = RotateTowardsPosition (target.position, attackRotateSpeed);
			if (Mathf.Abs(angle) > 40)
				lostSight = true;
			if (lostSight)
				lostSightTime += Time.deltaTime;
			
			Vector3 forward = transform.TransformDirection (Vector3.forward * attackSpeed);
			characterController.SimpleMove(forward);
			Vector3 punchPos = transform.TransformPoint (punchPosition);
				// A punch lands at most once every 0.3 seconds, and only when the local
				// punchPosition point, ahead and to the right, is within punchRadius of the
				// target.
				if ((Time.time > lastPunchTime + 0.3f) && (punchPos - target.position).magnitude < punchRadius) {

				target.SendMessage ("ApplyDamage", damage);
					
					// The knockback is built in local space: no vertical part, a forward z of 1,
					// and x snapped to 1 or -1 by the target's side, so a target on the left is
					// slammed along (-1, 0, 1) before conversion back to world space.
					Vector3 force = transform.InverseTransformDirection(target.position - transform.position);
					force.y = 0;
					force.z = 1;
					
					if (force.x >= 0)
						force.x = 1;
					else
						force.x = -1;
					target.SendMessage ("Slam", transform.TransformDirection(force));
					
					lastPunchTime = Time.time;
			    }

			// We're were like "stuck" because we're walk up a wall
			if (characterController.velocity.magnitude < attackSpeed * 0.3f)
				break;
				
			yield return null;
		}
		
		isAttacking = false;
	}

	 public IEnumerator OnControllerColliderHit ( ControllerColliderHit hit  ) 
	 {
			// Bullet hits wait 1.4 seconds, spawn the death particle and raise EnemyAI.count,
			// while Bullet2 hits wait 1.5 seconds and raise OldEnemyAI.count instead.
			if (hit.gameObject.tag == "Bullet") {
				animation.CrossFade("Death1");
				audio.PlayOneShot (zombieDeathSound, 500);
				yield return new WaitForSeconds(1.4f);
		 		var deathEffect = Instantiate(enemyDeathParticle, transform.position, transform.rotation);
				Destroy (gameObject);
		  		// Unity defers Destroy to the end of the frame, so this increment still runs.
		  		EnemyAI.count++;
			} 
 			else if (hit.gameObject.tag == "Bullet2") 
			{
				animation.CrossFade("death");
		 		audio.PlayOneShot (zombieDeathSound);
		  		yield return new WaitForSeconds(1.5f);
				Destroy (gameObject);
		 		OldEnemyAI.count++;
		 	} 
	} 

	public AutoWayPoint PickNextWaypoint (AutoWayPoint currentWaypoint)
	{
		Vector3 forward = transform.TransformDirection (Vector3.forward);
		
		AutoWayPoint bestWp = currentWaypoint;
		// Any dot product of unit vectors is at least -1, so the first connected waypoint other
		// than the current one always beats -10; with no other connections the current waypoint is
		// returned.
		var bestDot = -10.0f;
		
		foreach (AutoWayPoint wp in currentWaypoint.connected)
		{
			Vector3 direction = (wp.transform.position - transform.position).normalized;
			// The dot equals the cosine between heading and waypoint direction, so the most
			// straight-ahead waypoint wins.
			float dot = Vector3.Dot (direction, forward);
			
			if (dot > bestDot && wp != currentWaypoint)
			{
				bestDot = dot;
				bestWp = wp;
			}
		}
		
		return bestWp;
	}

	//This zombie walk from a the closest way point to a another way point behind it
	public IEnumerator Patrol()
	{
		AutoWayPoint closestWp = AutoWayPoint.FindClosest (transform.position);
		
		// Each frame advances closestWp when it is within pickNextWaypointDistance and checks
		// sight of the target.
		for(;;)
		{
			Vector3 pos = closestWp.transform.position;
			
			// has reached target
			if (Vector3.Distance (pos, transform.position) < pickNextWaypointDistance)
				closestWp = PickNextWaypoint (closestWp);
			
			bool see = CanSeeTarget();
			if (see)
				yield return StartCoroutine ("Attack");
			yield return null;
		}
	}

	public bool CanSeeTarget()
	{
		// Range is checked first so the linecast is skipped for distant targets.
		if (Vector3.Distance (transform.position, target.position) > attackRange)
			return false;
			
		RaycastHit hit;
		// Sight holds only when the first thing hit is the target itself; a blocking object in
		// between, or no hit at all, returns false.
		if (Physics.Linecast (transform.position, target.position, out hit))
			return hit.transform == target;
			
		return false;
	}

	public IEnumerator Main ()
	{
		// Cached here because Attack moves the zombie through this controller.
		characterController = (CharacterController)GetComponent(typeof(CharacterController));
		
		yield return new WaitForSeconds(idleTime);
		
		while (true)
		{
			var diff = transform.position - target.position;
			// With the default attackDistance of 17, every pass inside that range clears
			// lostSight, disables the walk clip and plays Bite.
			if (diff.magnitude < attackDistance)
			{
				lostSight = false;

				var forward = transform.TransformPoint (diff);
				
				animation["walk"].enabled = false;
				animation.Play("Bite");
				
				yield return null;
			}
			// The distance is polled every 0.2 seconds rather than every frame.
			yield return new WaitForSeconds(0.2f);
		}
	}
}
