using UnityEngine;

public class AddOffsetAndroidBigDPI : MonoBehaviour {
	
	void Awake ()
	{
        // Screens above 180 dpi shift this object down 45 local units, once, in Awake.
        if ( Screen.dpi > 180f )
        {
            transform.localPosition -= Vector3.up * 45f;
        }
	}
	
	void Update ()
	{
	}
}
