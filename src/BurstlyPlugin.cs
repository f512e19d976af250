using UnityEngine;

/// <summary>
/// Empty component with no behaviour; attaching it to a GameObject has no effect.
/// </summary>
public class BurstlyPlugin : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}	
}
