using UnityEngine;

/*
 * A trigger to toss the item
*/
public class LotterymanApproachColliderController : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		// The parent must hold LotterymanControl. Repeat triggers are ignored by tossItem.
		if (other.gameObject.name.Contains ("PlayerHolder"))
			((LotterymanControl) transform.parent.GetComponent (typeof (LotterymanControl))).tossItem ();	// toss the item
	}
}
