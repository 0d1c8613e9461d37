/*
 * Forwards the player's first entry into this volume to the TutorialControl step named by
 * tutorialStep. Start finds the controller on the TutorialManager object. The triggered flag
 * latches on the first Player contact, so re-entries do nothing. Step 1 runs as a coroutine.
 * Values such as 2 or 11 match no branch but still latch the trigger.
 */
using UnityEngine;

[System.Serializable]
public class TutorialTrigger : MonoBehaviour {

	private TutorialControl tutorialControl;
	private bool triggered;
	public int tutorialStep;

	public virtual void  Start (){
		tutorialControl = (GameObject.Find("TutorialManager").GetComponent(typeof(TutorialControl)) as TutorialControl);
	}

	public virtual void  OnTriggerEnter ( Collider c  ){
		if (c.gameObject.CompareTag("Player")) {
			if (triggered) {
				return;
			}
			triggered = true;
			if (tutorialStep == 1) {
				StartCoroutine(tutorialControl.step1());
			} else if (tutorialStep == 3) {
				tutorialControl.step3();
			} else if (tutorialStep == 4) {
				tutorialControl.step4();
			} else if (tutorialStep == 5) {
				tutorialControl.step5();
			} else if (tutorialStep == 6) {
				tutorialControl.step6();
			} else if (tutorialStep == 7) {
				tutorialControl.step7();
			} else if (tutorialStep == 8) {
				tutorialControl.step8();
			} else if (tutorialStep == 9) {
				tutorialControl.step9();
			} else if (tutorialStep == 10) {
				tutorialControl.step10();
			}
		}
	}

	public virtual void  Main (){
	}

}
