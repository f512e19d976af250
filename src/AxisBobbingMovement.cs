/*
 * Swings the object about m_Axis along a sine wave, angle = StartAngle +
 * AngleRange·sin(2π·Speed·t), so Speed is in cycles per second.
 */
using UnityEngine;

public class AxisBobbingMovement : MonoBehaviour
{
	private float m_Phase;
	public Vector3 m_Axis;
	public float StartAngle;//start angle of swing
	public float AngleRange;//angle range of swing
	public float Speed;

	public void Start()
	{
	}

	public void Update()
	{
		m_Phase += TimeScale.GetDeltaTime(true);
		float angle = Mathf.Sin(m_Phase * Speed * 6.28318548f) * AngleRange + StartAngle;
		// Sets the absolute rotation, replacing any rotation applied elsewhere.
		transform.rotation = Quaternion.AngleAxis(angle, m_Axis);
	}
}
