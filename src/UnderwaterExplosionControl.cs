/*
 * Returns this effect to EffectsPool 2.1 s after StartDespawnTimer, unless it is already inactive
 * by then.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterExplosionControl : MonoBehaviour {

	
	public void StartDespawnTimer() {
		Invoke("DespawnNow", 2.1f);
	}
	
	public void DespawnNow() {
		if(transform.gameObject.activeInHierarchy) PoolManager.Pools["EffectsPool"].Despawn(transform);
	}

}
