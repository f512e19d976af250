/*
 * Blinks a sprite by toggling its alpha between 0 and 1 every mChangeAlphaTime seconds; it stops
 * after four toggles and starts counting again only after the sprite has been disabled.
 */
using UnityEngine;

public class ArcheryTargetChangeAlpha : MonoBehaviour {
	
	public UISprite sprite;
	public float mChangeAlphaTime 			= 0.7f;
	
	private float mTime;
	private int count;
	void Update()
	{
		if(!sprite.enabled)
		{
			count = 0;
			return;
		}
		
		if (count >= 4)
			return;
		
		
		mTime += TimeScale.GetDeltaTime(true);
	
		if (mTime > mChangeAlphaTime) {
			Color c =sprite.color;
			c.a = sprite.color.a == 1 ?  0 : 1;
			sprite.color = c;
			mTime = 0;
			count++;
		}
	}
}
