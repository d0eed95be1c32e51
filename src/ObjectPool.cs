using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps copies of the prefabs set in the scene, so that effects are reused rather than made anew.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool instance;

	public GameObject[] objectPrefabs;

	private Dictionary<string, List<GameObject>> pooled = new Dictionary<string, List<GameObject>>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// A pooled copy of the prefab of that name, or a new one, active; null when no prefab has that
	/// name.
	/// </summary>
	public GameObject GetObjectForType(string objectType)
	{
		GameObject obj = null;
		List<GameObject> list;
		if (pooled.TryGetValue(objectType, out list) && list.Count > 0)
		{
			obj = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			obj.transform.parent = null;
		}
		else
		{
			foreach (GameObject prefab in objectPrefabs)
				if (prefab.name == objectType)
				{
					obj = Instantiate(prefab) as GameObject;
					obj.name = objectType;
				}
		}
		if (obj != null)
			obj.SetActive(true);
		return obj;
	}

	/// <summary>
	/// Takes the object back, hidden under the pool.
	/// </summary>
	public void PoolObject(GameObject obj)
	{
		obj.SetActive(false);
		obj.transform.parent = transform;
		if (!pooled.ContainsKey(obj.name))
			pooled[obj.name] = new List<GameObject>();
		pooled[obj.name].Add(obj);
	}
}
