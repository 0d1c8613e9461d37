using UnityEngine;

/*
 * This class controls the landing platform "Event", like a collider.
 * The landing pad sits under the main character and tells the player control
 * when it enters or leaves a platform.
*/
public class LandingPadEventControl : MonoBehaviour {
	
	private PlayerControl playerControl;

	public virtual void Start () {
		// This object must be a child of the one holding PlayerControl.
		playerControl = (PlayerControl) transform.parent.GetComponent (typeof(PlayerControl));
	}

	public virtual void OnTriggerEnter(Collider other) {
		// Enter and exit use the same name test, so each enterPlatform call is matched by an
		// exitPlatform.
		if (other.name.StartsWith ("Platform") || other.name.Contains ("BinjaHolder"))
			playerControl.enterPlatform ();
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if (other.name.StartsWith ("Platform") || other.name.Contains ("BinjaHolder"))
			playerControl.exitPlatform ();
	}
}
