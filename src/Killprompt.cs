/*
 * Shows a death message while the linked player's hitPoints are -10 or lower.
 */
using System;

[Serializable]
public class Killprompt : UnityEngine.MonoBehaviour
{
	public FPSPlayer1 Killed;
	
	public void OnGUI()
	{
		if (Killed.hitPoints <= -10)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(570f, 300f, 400f, 350f), "You were killed!!!");
		}
	}
	
	public void Main()
	{
	}
}
