/*
 * Real-time interval timer: UpdateTimer returns true and restarts once timeDelay seconds have
 * passed since the last Reset. Before any Reset, mTime is 0, so time is counted from app start.
 */
using UnityEngine;

[System.Serializable]
public class CustomTimer 
{
	public float 	timeDelay;
	
	private float	mTime;

	public float	minimalRefreshTime = 0.001f;
	
	public CustomTimer(float timerDelay)
	{
		timeDelay = timerDelay;
	}
	
	public void Reset()
	{
		mTime = Time.realtimeSinceStartup;
	}

	public bool UpdateTimer()
	{ 
		float currTime = Time.realtimeSinceStartup;
		float deltaTime = currTime-mTime;

		// Calls less than minimalRefreshTime apart report false, even when timeDelay is 0.
		if(deltaTime<minimalRefreshTime) {
			return false;
		}

		if(deltaTime >= timeDelay) 
		{
			Reset();
			return true;
		}

		return false;
	}
}
