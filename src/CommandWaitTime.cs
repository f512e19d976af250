/*
 * Command that finishes once p_Seconds of real time have passed since it was pushed. The timer
 * restarts on each push, so a reused instance waits the full time again.
 */
using UnityEngine;

public class CommandWaitTime : Command
{
	//--------------------------------------------------------------------

	public CommandWaitTime(float p_Seconds)
	{
		m_Timer = new CustomTimer(p_Seconds);
	}

	//--------------------------------------------------------------------
	#region Internal methods

	internal override void OnPushCommand()
	{
		base.OnPushCommand();

		m_Timer.Reset();
	}

	#endregion

	//--------------------------------------------------------------------
	#region Public methods

	public override bool Execute()
	{
		// Unscaled real time is used, so pausing via time scale does not stretch the wait.
		return m_Timer.UpdateTimer();
	}

	#endregion

	//--------------------------------------------------------------------

	private CustomTimer m_Timer;
}
