using UnityEngine;

/// <summary>
/// Sets the Animator's locomotion floats from a speed of 0..6 and a direction of -180..180 degrees,
/// damped over the frame's time.
/// </summary>
public class Locomotion {
	private Animator m_animator;
	private float m_speedDampTime = 0.1f;
	private float m_directionDampTime = 0.25f;
	private float m_directionResponseTime = 0.2f;

	public Locomotion(Animator a_animator) {
		m_animator = a_animator;
	}

	public void Do(float a_speed, float a_direction) {
		// The turn rate that the direction asks for: the whole angle within the response time.
		float l_angularSpeed = a_direction / m_directionResponseTime;
		m_animator.SetFloat(Literals.Speed, a_speed, m_speedDampTime, Time.deltaTime);
		m_animator.SetFloat(Literals.Direction, a_direction, m_directionDampTime, Time.deltaTime);
		m_animator.SetFloat(Literals.AngularSpeed, l_angularSpeed, m_directionDampTime, Time.deltaTime);
	}
}
