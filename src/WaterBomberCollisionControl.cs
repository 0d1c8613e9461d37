/*
 * When a player torpedo hits the boss body, calls HitAt on a parent with the name of the struck
 * collider, such as TopArea or BottomArea.
 */
using System;
using UnityEngine;
using UnderwaterEnums;

[Serializable]
public class WaterBomberCollisionControl : MonoBehaviour
{
  public bool internalDetector;
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		// torpedo hitting main body
		if ((TorpedoControl) collision.transform.GetComponent(typeof(TorpedoControl)) != null) {
			if (((TorpedoControl) collision.transform.GetComponent(typeof(TorpedoControl))).torpedoType == TorpedoType.Player) {
				gameObject.SendMessageUpwards("HitAt", collision.contacts[0].thisCollider.name);
			}
		}
	}
}
