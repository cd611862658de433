/*
 * Drives a character-controller enemy that turns toward a target, charges it and punches it when
 * in reach, while bullet collisions kill it and raise a kill count shared by every enemy. Start
 * finds the player-tagged target if none is set, sets up looping animations, waits, then runs
 * Attack over and over. Attack and Main share lostSight: Main clears it whenever the target is
 * within attackDistance, and Attack sets it once the target is more than 40 degrees off its
 * facing. characterController is assigned only in Main, and Attack's movement calls depend on it.
 * Patrol walks a waypoint graph through PickNextWaypoint and starts Attack when CanSeeTarget
 * passes.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class EnemyAI : MonoBehaviour
{
	public float attackRange = 30f;

	public bool lostSight;

	public float attackTurnTime = 0.7f;

	public float rotateSpeed = 120f;

	public float attackDistance = 17f;

	public float extraRunTime = 2f;

	public int damage = 1;

	public Transform target;

	public FPSPlayer1 player;

	public GameObject Zombie;

	public float attackSpeed = 5f;

	public float attackRotateSpeed = 20f;

	/// <summary>
	/// Static, so it is shared by all enemies; it rises by one per bullet death and FPSPlayer1
	/// multiplies it into kill points.
	/// </summary>
	public static int count;

	public float idleTime = 1.6f;

	public Transform enemyDeathParticle;

	/// <summary>
	/// Local offset, turned into world space on each charge frame; a hit lands when that point is
	/// within punchRadius of the target.
	/// </summary>
	public Vector3 punchPosition = new Vector3(0.4f, 0f, 0.7f);

	public float punchRadius = 1.1f;

	public AudioClip zombieDeathSound;

	public AudioClip zombieMoan;

	public float pickNextWaypointDistance = 2f;

	private float attackAngle = 10f;

	private bool isAttacking;

	/// <summary>
	/// Time.time of the last landed punch; punches are spaced at least 0.3 seconds apart.
	/// </summary>
	private float lastPunchTime;

	private CharacterController characterController;

	public IEnumerator Start()
	{
		RuntimeServices.SetProperty(GetComponent(typeof(ParticleEmitter)), "enabled", false);
		if (!target)
		{
			target = GameObject.FindWithTag("Player").transform;
		}
		animation.wrapMode = WrapMode.Loop;
		animation["attack"].wrapMode = WrapMode.Once;
		animation.Play("walk");
		// Random.value lies in 0..1, so enemies spawned together start up to one second apart.
		yield return new WaitForSeconds(UnityEngine.Random.value);
		yield return new WaitForSeconds(idleTime);
		while (true)
		{
			// Yielding on the coroutine makes each Attack finish before the next one begins.
			yield return StartCoroutine_Auto(Attack());
		}
	}

	/// <summary>
	/// Returns the signed yaw to targetPos in degrees (positive to the right) and turns by at most
	/// rotateSpeed*deltaTime. For example, a target 90 degrees right with rotateSpeed 120 and
	/// deltaTime 0.02 turns 2.4 degrees and returns 90.
	/// </summary>
	public float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		// Atan2 of local x over z gives the angle from the forward axis; the factor converts
		// radians to degrees.
		float angle = Mathf.Atan2(relative.x, relative.z) * 57.29578f;
		float maxRotation = rotateSpeed * Time.deltaTime;
		float y = Mathf.Clamp(angle, maxRotation * -1f, maxRotation);
		transform.Rotate(0f, y, 0f);
		return angle;
	}

	public IEnumerator Attack()
	{
		isAttacking = true;
		float angle = 180f;
		float time = 0f;
		Vector3 direction = Vector3.zero;
		// Turning phase: it continues until the enemy faces within 5 degrees and at least
		// attackTurnTime has passed.
		while (angle > 5f || time < attackTurnTime)
		{
			time += Time.deltaTime;
			angle = Mathf.Abs(RotateTowardsPosition(target.position, rotateSpeed));
			// Scales from 1 when facing the target down to 0 at 90 degrees or more; an angle of 45
			// gives 0.5, slowing the walk animation and the speed together.
			float move = Mathf.Clamp01((90f - angle) / 90f);
			if (lostSight)
			{
				animation.Play("walk");
				animation["walk"].weight = (animation["walk"].speed = move);
				direction = transform.TransformDirection(Vector3.forward * attackSpeed * move);
				characterController.SimpleMove(direction);
				yield return null;
			}
		}
		// Charge phase: run forward, with extraRunTime counted only after sight is lost.
		float timer = 0f;
		while (timer < extraRunTime)
		{
			angle = RotateTowardsPosition(target.position, attackRotateSpeed);
			if (Mathf.Abs(angle) > 40f)
			{
				lostSight = true;
			}
			if (lostSight)
			{
				timer += Time.deltaTime;
			}
			direction = transform.TransformDirection(Vector3.forward * attackSpeed);
			characterController.SimpleMove(direction);
			// Ends the charge once the target is farther away than attackDistance.
			if (Vector3.Distance(transform.position, target.position) > attackDistance)
			{
				break;
			}
			Vector3 punchPoint = transform.TransformPoint(punchPosition);
			if (Time.time > lastPunchTime + 0.3f && (punchPoint - target.position).magnitude < punchRadius)
			{
				target.SendMessage("ApplyDamage", damage);
				// Keeps only which side the target is on, with a forward part of 1, so the push
				// runs diagonally forward; a local x of 0.3 gives (1,0,1), and x of exactly 0
				// counts as right.
				Vector3 slamDirection = transform.InverseTransformDirection(target.position - transform.position);
				slamDirection.y = 0f;
				slamDirection.z = 1f;
				if (!(slamDirection.x < 0f))
				{
					slamDirection.x = 1f;
				}
				else
				{
					slamDirection.x = -1f;
				}
				target.SendMessage("Slam", transform.TransformDirection(slamDirection));
				lastPunchTime = Time.time;
			}
			// A blocked or slowed enemy ends the charge; with attackSpeed 5 that means below 1.5.
			if (characterController.velocity.magnitude < attackSpeed * 0.3f)
			{
				break;
			}
			yield return null;
		}
		isAttacking = false;
	}

	public IEnumerator OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.gameObject.tag == "Bullet")
		{
			// "Bullet" spawns the death particle after 1.4 seconds and plays the sound at volume
			// scale 500; "Bullet2" waits 1.5 seconds and spawns no particle.
			animation.CrossFade("death");
			audio.PlayOneShot(zombieDeathSound, 500f);
			yield return new WaitForSeconds(1.4f);
			UnityEngine.Object.Instantiate(enemyDeathParticle, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
			count++;
		}
		else if (hit.gameObject.tag == "Bullet2")
		{
			animation.CrossFade("death");
			audio.PlayOneShot(zombieDeathSound);
			yield return new WaitForSeconds(1.5f);
			UnityEngine.Object.Destroy(gameObject);
			count++;
		}
	}

	/// <summary>
	/// Picks the connected waypoint whose direction best matches the enemy's facing; dot products
	/// lie in -1..1, so the -10 start accepts any, and currentWaypoint is returned if no other is
	/// connected.
	/// </summary>
	public AutoWayPoint PickNextWaypoint(AutoWayPoint currentWaypoint)
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		AutoWayPoint best = currentWaypoint;
		float bestDot = 10f * -1f;
		foreach (AutoWayPoint item in RuntimeServices.GetEnumerable(currentWaypoint.connected))
		{
			AutoWayPoint waypoint = item;
			Vector3 direction = (waypoint.transform.position - transform.position).normalized;
			float dot = Vector3.Dot(direction, forward);
			if (dot > bestDot && waypoint != currentWaypoint)
			{
				bestDot = dot;
				best = waypoint;
			}
		}
		return best;
	}

	public IEnumerator Patrol()
	{
		AutoWayPoint currentWaypoint = AutoWayPoint.FindClosest(transform.position);
		while (true)
		{
			Vector3 waypointPosition = currentWaypoint.transform.position;
			// Moves on only after coming within pickNextWaypointDistance of the current waypoint.
			if (Vector3.Distance(waypointPosition, transform.position) < pickNextWaypointDistance)
			{
				currentWaypoint = PickNextWaypoint(currentWaypoint);
			}
			if (CanSeeTarget())
			{
				yield return StartCoroutine("Attack");
			}
			yield return null;
		}
	}

	/// <summary>
	/// True only within attackRange and when the first collider on the line to the target belongs
	/// to the target itself.
	/// </summary>
	public bool CanSeeTarget()
	{
		float distance = Vector3.Distance(transform.position, target.position);
		if (distance > attackRange)
		{
			return false;
		}
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Linecast(transform.position, target.position, out hitInfo))
		{
			return hitInfo.transform == target;
		}
		return false;
	}

	public IEnumerator Main()
	{
		characterController = (CharacterController)GetComponent(typeof(CharacterController));
		while (true)
		{
			// Polls every 0.2 seconds; within attackDistance it resets lostSight, which keeps
			// Attack's run timer paused, and swaps the walk animation for attack.
			yield return new WaitForSeconds(0.2f);
			Vector3 offset = transform.position - target.position;
			if (offset.magnitude < attackDistance)
			{
				lostSight = false;
				transform.TransformPoint(offset);
				animation["walk"].enabled = false;
				animation.Play("attack");
				yield return null;
			}
		}
	}
}
