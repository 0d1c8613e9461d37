/*
 * When the player enters this trigger, tells the scene controller to stop binja activity.
 */
using UnityEngine;

[System.Serializable]
public class BinjaNoNewSpawnTrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player")) ((GameSceneController)FindObjectOfType(typeof(GameSceneController))).setBinjasActive(false);
	}
}
