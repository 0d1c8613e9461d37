/*
 * Pushes back a binja or binja flyer that enters or stays in this trigger, playing an impact at
 * the closest point of its bounds. A shared flag allows at most one push per 0.1 seconds,
 * whichever collider triggers it.
 */
using UnityEngine;

/*
 * PUSHER:
 * 
 * Here we handle the "Pusher".
 * It plays an impact effect and notifies the binja that it was hit by a parry.
*/
public class ParryPusherTrigger : MonoBehaviour {

	private EffectsManagerControl effectsControl;
	private bool effectShown;
	
	public virtual void Awake () {
		effectsControl = (EffectsManagerControl) FindObjectOfType (typeof(EffectsManagerControl));
	}
	
	/// <summary>
	/// Enter and stay both route here, so a target already inside the trigger is pushed again once
	/// the flag resets.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other) {
		parryPush (other);
	}
	
	public virtual void OnTriggerStay(Collider other) {
		parryPush (other);
	}
	
	public virtual void parryPush(Collider other) {
		if (effectShown) return;
		
		// A BinjaControl is checked first, so an object that has both components is handled only
		// as a binja.
		if(other.gameObject.GetComponent(typeof(BinjaControl))) {
			effectsControl.playImpactNoEffect(other.ClosestPointOnBounds(transform.position));
			((BinjaControl) other.gameObject.GetComponent(typeof(BinjaControl))).onParryHit(transform.position);
			effectShown = true;
			// Cancelling first keeps a single pending reset.
			CancelInvoke("resetEffectShown");
			Invoke ("resetEffectShown", .1f);
		} else if(other.gameObject.GetComponent(typeof(BinjaFlyerControl))) {
			effectsControl.playImpactNoEffect(other.ClosestPointOnBounds(transform.position));
			((BinjaFlyerControl) other.gameObject.GetComponent(typeof(BinjaFlyerControl))).onParryHit(transform.position);
			effectShown = true;
			CancelInvoke("resetEffectShown");
			Invoke ("resetEffectShown", .1f);
		}
	}
	
	public virtual void resetEffectShown() {
		effectShown = false;
	}
}
