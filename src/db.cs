/*
 * Counts a round down once per second on a GUIText: each frame Update starts stopTime, which takes
 * one second off roundTime when the floored Time.time passes lastSecond and redraws the label via
 * outReadableTime. At 1 or less it hides the timer, shows outOfTime, waits four seconds and loads
 * level 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class db : MonoBehaviour {
	public GUIText timerText;
	public GUIText outOfTime;
	public object thisSecond;
	public int lastSecond = 0;
	public float roundTime = 90.0f;
	public void Update () {
		((GUIText)outOfTime.GetComponent(typeof(GUIText))).enabled = false;
		StartCoroutine(stopTime());
	}
	private String outReadableTime (float fl_time_fp) {
		int int_minutes_ta = default(int);
		int int_seconds_ta = default(int);
		int time_int_ta = default(int);
		String output_string_ta = null;
		time_int_ta = (int) fl_time_fp;
		int_minutes_ta = time_int_ta / 60;
		int_seconds_ta = time_int_ta % 60;
		output_string_ta = RuntimeServices.op_Addition(int_minutes_ta.ToString(), ":");
		// Zero-pads single-digit seconds, so 65 gives "1:05", not "1:5".
		if (int_seconds_ta > 9) {
			output_string_ta = RuntimeServices.op_Addition(output_string_ta, int_seconds_ta.ToString());
		} else {
			output_string_ta = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output_string_ta, "0"), int_seconds_ta.ToString());
		}
		return output_string_ta;
	}
	public IEnumerator stopTime () {
		thisSecond = Mathf.FloorToInt(Time.time);
		if ((bool) ((IComparable) RuntimeServices.InvokeBinaryOperator("op_GreaterThan", thisSecond, lastSecond))) {
			roundTime -= 1;
			timerText.text = outReadableTime(roundTime);
		}
		// Recording the second makes later frames within it skip the decrement; from 90 the first
		// tick shows "1:29".
		lastSecond = (int) thisSecond;
		if (roundTime <= 1) {
			((GUIText)timerText.GetComponent(typeof(GUIText))).enabled = false;
			((GUIText)outOfTime.GetComponent(typeof(GUIText))).enabled = true;
			yield return new WaitForSeconds(4);
			Application.LoadLevel(0);
		}
	}
	public void Main () {
	}
}
