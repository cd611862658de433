/*
 * Waits delay seconds (0.1 by default) in a coroutine, then switches off emission on the attached
 * particle emitter.
 */
using UnityEngine;

[System.Serializable]
public class StopEmittingAfterDelay : MonoBehaviour
{
	public float delay;
	public StopEmittingAfterDelay ()
	{
		delay = 0.1f;
	}
	public System.Collections.IEnumerator Main ()
	{
		yield return new WaitForSeconds(delay);
		particleEmitter.emit = false;
	}
}
