/*
 * Asks the scene's GameSceneController to prepare for the underwater section when a Player-tagged
 * collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterDialogTriggerControl : MonoBehaviour {
	private GameSceneController gameControl;
	
	void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.CompareTag("Player")) {
			(GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController)) as GameSceneController).prepareForUnderwater();

		}
	}
}
