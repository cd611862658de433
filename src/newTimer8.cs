/*
 * Counts roundTime down by one per whole second of game time and shows it in timerText. When it
 * reaches 1 the timer hides, outOfTime shows, and scene 0 loads four seconds later. Update starts
 * another stopTime copy every frame.
 */
using UnityEngine;
using System.Collections;

public class newTimer8 : MonoBehaviour
{
	public GUIText timerText;
	public GUIText outOfTime;
	
	public object thisSecond;
	public int lastSecond = 0;
	
	public float roundTime = 255;
	public void Update ()
	{
		((GUIText)outOfTime.GetComponent(typeof(GUIText))).enabled = false;
		
		StartCoroutine(stopTime());
	}

	/// <summary>
	/// Truncates to whole seconds and zero-pads single-digit seconds, so 125.7 becomes 125 and then
	/// 2:05.
	/// </summary>
	private string outReadableTime(float fl_time_fp)
	{
		int minutes;
		int remainingSeconds;
		int int_time;
		string out_string = null;
		
		int_time = (int) fl_time_fp;
		minutes = int_time / 60;
		remainingSeconds = int_time % 60;
		out_string = minutes + ":";
		if (remainingSeconds > 9)
		{
			out_string += remainingSeconds;
		}
		else
		{
			out_string = out_string + "0" + remainingSeconds;
		}
		return out_string;
	}
	public IEnumerator stopTime ()
	{
		while(true)
		{
			thisSecond = Mathf.FloorToInt(Time.time);
			
			// lastSecond is shared, so only the first running copy to see a new whole second
			// decrements roundTime.
			if((int)thisSecond > lastSecond)
			{
				roundTime = (roundTime - 1);
				timerText.text = outReadableTime(roundTime);
			}
			lastSecond = (int)thisSecond;
			if(roundTime <= 1)
			{
				((GUIText)timerText.GetComponent(typeof(GUIText))).enabled = false;
				((GUIText)outOfTime.GetComponent(typeof(GUIText))).enabled = true;
				
				yield return new WaitForSeconds(4);
				
				Application.LoadLevel(0);
			}
			yield return null;
		}
	}
}
