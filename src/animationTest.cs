/*
 * Cross-fades to the Bite animation on every frame that the vertical input axis is above 0.2.
 */
using UnityEngine;

[System.Serializable]
public class animationTest : MonoBehaviour
{
	public animationTest () {}
	public void Update ()
	{
		if (Input.GetAxis("Vertical") > 0.2f)
			animation.CrossFade ("Bite");
	}
	public void Main ()
	{
	}
}
