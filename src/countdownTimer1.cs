using System;
using UnityEngine;

/// <summary>
/// Counts down from the start time once switched on, and calls the done action once at zero.
/// </summary>
[Serializable]
public class countdownTimer1 : MonoBehaviour
{
	private static float startTime;

	private float timeLeft;

	private bool timerState;

	private CompilerGenerated.ex timerDoneAction;

	public static void setStartTime(float time)
	{
		startTime = time;
	}

	public void setTimerDoneAction(CompilerGenerated.ex action)
	{
		timerDoneAction = action;
	}

	public void setTimerState(bool state)
	{
		if (state)
		{
			timeLeft = startTime;
		}
		timerState = state;
	}

	public void Update()
	{
		if (timerState)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0f)
			{
				timerState = false;
				timerDoneAction();
			}
		}
	}

	public void Main()
	{
	}
}
