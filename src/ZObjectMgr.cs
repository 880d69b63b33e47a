using System.Collections.Generic;
using UnityEngine;

public class ZObjectMgr : ZSingleton<ZObjectMgr>
{
	public List<GameObject> m_listPrefabs = new List<GameObject>();

	private Dictionary<string, List<GameObject>> m_pools = new Dictionary<string, List<GameObject>>();

	/// <summary>
	/// Makes count inactive copies of the prefab of that name under root.
	/// </summary>
	public void AddNewObject(string name, int count, GameObject root)
	{
		GameObject prefab = m_listPrefabs.Find(p => p.name == name);
		if (!m_pools.ContainsKey(name))
		{
			m_pools[name] = new List<GameObject>();
		}
		for (int i = 0; i < count; i++)
		{
			GameObject copy = Instantiate(prefab);
			copy.SetActive(false);
			copy.transform.parent = root.transform;
			m_pools[name].Add(copy);
		}
	}

	/// <summary>
	/// Activates a free copy at position; when all are in use, the one spawned longest ago.
	/// </summary>
	public GameObject Spawn2D(string name, Vector3 position)
	{
		List<GameObject> pool = m_pools[name];
		GameObject copy = pool.Find(o => !o.activeSelf) ?? pool[0];
		pool.Remove(copy);
		pool.Add(copy);
		copy.transform.position = position;
		copy.SetActive(true);
		return copy;
	}

	public void ResetAll()
	{
		foreach (List<GameObject> pool in m_pools.Values)
		{
			foreach (GameObject copy in pool)
			{
				copy.SetActive(false);
			}
		}
	}
}
