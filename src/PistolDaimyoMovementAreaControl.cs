/*
 * Keeps a movement area trailing the player at offset (10.5, 5, 0). activate first places it
 * farther out, and FixedUpdate then eases it in.
 */
using UnityEngine;

[System.Serializable]
public class PistolDaimyoMovementAreaControl : MonoBehaviour {
	private Transform playerTransform;
	private bool started;

	public void Start() {
		playerTransform =  GameObject.FindWithTag("Player").transform;
	}

	public void FixedUpdate() {
		if (started) {
			var dist = Vector3.Distance(transform.position, playerTransform.position + new Vector3(10.5f, 5, 0));
			// Dividing by dist makes each step about 7 units per second, and Lerp clamps the
			// fraction at 1 when close.
			transform.position = Vector3.Lerp(transform.position, playerTransform.position + new Vector3(10.5f, 5, 0), Time.deltaTime*7/dist);
		}
	}

	public void activate() {
		started = true;
		transform.position = playerTransform.position + new Vector3(15.5f, 10, 0);
	}

	public void Main() {
	}
}
