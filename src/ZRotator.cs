using UnityEngine;

public class ZRotator : MonoBehaviour
{
	/// <summary>
	/// Degrees a second about each axis.
	/// </summary>
	public Vector3 speed;

	private void Update()
	{
		transform.localEulerAngles += speed * Time.deltaTime;
	}
}
