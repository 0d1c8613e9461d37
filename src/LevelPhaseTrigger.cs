using UnityEngine;

/* 
 * When the player reaches this trigger, the game scene controller is notified.
 * 
 * If section is "Start", the scene controller starts the big phase.
 * Otherwise it is told that a phase has been passed.
*/
public class LevelPhaseTrigger : MonoBehaviour {
	
	public string section;
	private GameSceneController gameControl;

	public virtual void Awake () {
		gameControl = (GameSceneController) FindObjectOfType (typeof(GameSceneController));
	}
	
	public virtual void OnTriggerEnter(Collider c) {
		// Fires on every entry. Only the exact, case-sensitive "Start" starts the big phase; any
		// other section counts as a passed phase.
		if(c.gameObject.CompareTag("Player"))
			if(section =="Start")
				gameControl.setBigPhase();
			else
				gameControl.passedPhase();
	}
}
