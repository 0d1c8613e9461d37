/*
 * Reports each trigger entry to this object and its parents as a DistanceTrigger message carrying
 * the other collider's name.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterBinjaCollisionTrigger : MonoBehaviour {
	
	public virtual void OnTriggerEnter(Collider collider)
	{
		gameObject.SendMessageUpwards("DistanceTrigger", collider.name);
	}
}
