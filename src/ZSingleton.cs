using UnityEngine;

public class ZSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_instance;

	/// <summary>
	/// The scene's one T; made on first use where the scene has none.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = FindObjectOfType<T>();
			}
			if (m_instance == null)
			{
				m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return m_instance;
		}
	}
}
