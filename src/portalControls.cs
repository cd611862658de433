/*
 * Keeps the portal station hidden and solid until 25 kills are counted, then shows the control
 * object as a trigger. Touching that trigger makes the Appears capsule passable, shows the
 * station, enables the insideportal2 script, plays a sound through the touching collider's audio
 * source and destroys the controls object. Meanwhile a find-key message shows for four seconds and
 * is then destroyed.
 */
using UnityEngine;
using System.Collections;

public class portalControls : MonoBehaviour 
{
	public GameObject controls;
	public Renderer controlAppears;
	public Collider controlCollider;

	public Collider Appears;
	public Renderer Station;
	public GUIText findKey;
	public insideportal2 startPortal;
	
	public AudioClip controlSound;

	
	/// <summary>
	/// Sets the starting state: each piece is hidden, solid or disabled until the kill target is
	/// reached.
	/// </summary>
	public void Start()
	{
		((CapsuleCollider)Appears.GetComponent(typeof (CapsuleCollider))).isTrigger = false;
	   	((Renderer)Station.GetComponent(typeof (Renderer))).enabled = false;
		((BoxCollider)controlCollider.GetComponent(typeof (BoxCollider))).isTrigger = false;
		((Renderer)controlAppears.GetComponent(typeof (Renderer))).enabled = false;
		((GUIText)findKey.GetComponent(typeof (GUIText))).enabled = false;
		((insideportal2)startPortal.GetComponent(typeof (insideportal2))).enabled = false;
	}
	public void Update ()
	{
		if(EnemyAI.count >= 25)
		{
			((Renderer)controlAppears.GetComponent(typeof (Renderer))).enabled = true;
			((BoxCollider)controlCollider.GetComponent(typeof (BoxCollider))).isTrigger = true;
		}
		StartCoroutine(PortalkeyText());
		
		
	}
	public void OnTriggerEnter (Collider other)
	{
		((CapsuleCollider)Appears.GetComponent(typeof (CapsuleCollider))).isTrigger = true;
		((Renderer)Station.GetComponent(typeof (Renderer))).enabled = true;
		((insideportal2)startPortal.GetComponent(typeof (insideportal2))).enabled = true;
		
		 other.audio.PlayOneShot(controlSound);
		
		Destroy(controls);
	}
	
	public IEnumerator PortalkeyText ()
	{
	while(true)
		{
			// After Destroy the findKey test fails, so later passes skip this block.
			if(EnemyAI.count >= 25 && findKey)
			{
				((GUIText)findKey.GetComponent(typeof(GUIText))).enabled = true;
				yield return new WaitForSeconds(4);
				
				Destroy(findKey); 
			}
			yield return null;	
		}
	}
}
