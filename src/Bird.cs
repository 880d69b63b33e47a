using UnityEngine;

public class Bird : MonoBehaviour
{
	public bool m_isAlive = true;

	private Vector3 m_startPosition;

	private Quaternion m_startRotation;

	private void Awake()
	{
		m_startPosition = transform.localPosition;
		m_startRotation = transform.localRotation;
	}

	/// <summary>
	/// Puts the bird back as it started, alive.
	/// </summary>
	public void Reset()
	{
		transform.localPosition = m_startPosition;
		transform.localRotation = m_startRotation;
		m_isAlive = true;
	}
}
