/*
 * Finds the countdownTimer1 on this object, sets a 180-second start time, registers a callback
 * that shows an out-of-time message, then starts the timer.
 */
using UnityEngine;
using CompilerGenerated;

[System.Serializable]
public class timer1 : MonoBehaviour
{
	public countdownTimer1 o_countdownTimer;
	public CompilerGenerated.ex f_timerdone;
	public timer1 () { f_timerdone = new CompilerGenerated.ex(timerDone); }
	public void timerDone ()
	{
		guiText.text = "You Ran Out of Time!";
	}
	public void Main ()
	{
		o_countdownTimer = (countdownTimer1) GetComponent(typeof(countdownTimer1));
		// Called through the type rather than the instance, so setStartTime is a static method.
		countdownTimer1.setStartTime(180.0f);
		o_countdownTimer.setTimerDoneAction(f_timerdone);
		o_countdownTimer.setTimerState(true);
	}
}
