/*
 * Plays the GunFire animation each time Fire1 is pressed.
 */
using System;

[Serializable]
public class GunFire : UnityEngine.MonoBehaviour
{
	public void Update()
	{
		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			GetComponent<UnityEngine.Animation>().Play("GunFire");
		}
	}
	
	public void Main()
	{
	}
}
