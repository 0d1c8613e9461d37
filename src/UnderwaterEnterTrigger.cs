/*
 * Starts loading the underwater section through GameSceneController when a Player-tagged collider
 * enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterEnterTrigger : MonoBehaviour {
	

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.CompareTag("Player")) {
			(GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController)) as GameSceneController).doLoadUnderwater();
			
		}
	}

}
