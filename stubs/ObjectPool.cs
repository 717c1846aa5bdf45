// Stand-in for the ObjectPool script's ObjectPoolExtensions: one pool of recycled instances per prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions {
	static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();
	static Dictionary<Component, Component> spawned = new Dictionary<Component, Component>();

	public static void CreatePool<T> (this T prefab) where T : Component {
		if(!pools.ContainsKey(prefab)) pools[prefab] = new List<Component>();
	}

	public static void Spawn<T> (this T prefab, Vector3 position) where T : Component {
		List<Component> pool = pools[prefab];
		T obj = pool.Count > 0 ? (T)pool[0] : Object.Instantiate(prefab);
		pool.Remove(obj);
		spawned[obj] = prefab;
		obj.transform.position = position;
		obj.gameObject.SetActive(true);
	}

	public static void Recycle<T> (this T obj) where T : Component {
		Component prefab;
		if(spawned.TryGetValue(obj, out prefab)) {
			spawned.Remove(obj);
			pools[prefab].Add(obj);
		}
		obj.gameObject.SetActive(false);
	}
}
