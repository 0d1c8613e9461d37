// Stand-in for the PathologicalGames PoolManager library (not the real library): named pools of reusable instances.
// Spawn reuses a despawned instance of the prefab owned by the pool or instantiates one, activates it and sends it
// OnSpawned; Despawn sends OnDespawned and deactivates it. Instances are ordinary scene objects: one that has been
// destroyed (e.g. with its scene) is dropped from its pool. All pools are dropped on Host.Resetting.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly PathologicalGames.PoolSet Pools = new PathologicalGames.PoolSet();

	static PoolManager()
	{
		Host.Resetting += Pools.pools.Clear;
	}
}

namespace PathologicalGames
{
	public class PoolSet
	{
		internal readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		// A pool is made on the first use of its name.
		public SpawnPool this[string poolName]
		{
			get
			{
				SpawnPool pool;
				if (!pools.TryGetValue(poolName, out pool))
					pools[poolName] = pool = new SpawnPool();
				return pool;
			}
		}
	}
}

public class SpawnPool
{
	// The prefabs registered in this pool, by name.
	public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

	class Item { public Transform prefab, instance; public bool despawned; }
	readonly List<Item> items = new List<Item>();

	// Host: registers a prefab in this pool under its name.
	public void AddPrefab(Transform prefab)
	{
		prefabs[prefab.name] = prefab;
	}

	public Transform Spawn(Transform prefab)
	{
		return Activate(Take(prefab));
	}

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		Transform instance = Take(prefab);
		instance.position = position;
		instance.rotation = rotation;
		return Activate(instance);
	}

	public void Despawn(Transform instance)
	{
		Item item = items.Find(i => i.instance == instance);
		if (item != null)
		{
			if (item.despawned)
				return;
			item.despawned = true;
		}
		instance.SendMessage("OnDespawned", null, SendMessageOptions.DontRequireReceiver);
		instance.gameObject.SetActive(false);
	}

	Transform Take(Transform prefab)
	{
		items.RemoveAll(i => i.instance == null);
		Item item = items.Find(i => i.despawned && i.prefab == prefab);
		if (item == null)
			items.Add(item = new Item { prefab = prefab, instance = (Transform)UnityEngine.Object.Instantiate(prefab) });
		item.despawned = false;
		return item.instance;
	}

	static Transform Activate(Transform instance)
	{
		instance.gameObject.SetActive(true);
		instance.SendMessage("OnSpawned", null, SendMessageOptions.DontRequireReceiver);
		return instance;
	}
}
