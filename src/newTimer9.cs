/*
 * Ticks roundTime down once per whole second of Time.time and writes it to timerText as m:ss. At 1
 * or less it hides the timer, shows outOfTime, waits four seconds and loads scene 0. Each Update
 * launches one more stopTime loop.
 */
using UnityEngine;
using System.Collections;

public class newTimer9 : MonoBehaviour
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
	/// Splits the truncated seconds into minutes and remainder, so 254 gives 4:14 and 61 gives
	/// 1:01.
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
			
			// All loops write the shared lastSecond, so there is at most one decrement per frame
			// in which the whole second changes.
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
