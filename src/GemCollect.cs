/*
 * Collects objects tagged "gem" on contact with the character controller, counting them in one
 * static total shared by all instances.
 */
using System;

[Serializable]
public class GemCollect : UnityEngine.MonoBehaviour
{
	public static int Count;
	public UnityEngine.AudioClip CollectSound;
	
	public void OnControllerColliderHit(UnityEngine.ControllerColliderHit hit)
	{
		if (hit.gameObject.tag == "gem")
		{
			UnityEngine.Object.Destroy((UnityEngine.Object)hit.gameObject);
			Count = checked(Count + 1);
			// Needs an AudioSource on this object.
			GetComponent<UnityEngine.AudioSource>().PlayOneShot(CollectSound);
		}
	}
	
	public void Main()
	{
	}
}
