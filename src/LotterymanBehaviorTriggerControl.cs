using UnityEngine;

/*
 * It is just a trigger for approaching the nonplayable character Lotteryman.
 * Lotteryman itself will handle the player's approach.
*/
public class LotterymanBehaviorTriggerControl : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		// This must fire before the approach trigger, because tossItem uses the body spawned here.
		if (other.gameObject.CompareTag ("Player"))
			((LotterymanControl) transform.parent.GetComponent (typeof (LotterymanControl))).startBehaviors ();
	}
}
