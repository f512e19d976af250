using UnityEngine;

public class TimeScale
{
	// The frame's time step in seconds; unscaled ignores the game's time scale.
	public static float GetDeltaTime( bool unscaled )
	{
		return unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
	}
}
