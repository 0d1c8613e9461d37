/*
 * Controls one pooled part pickup, which despawns 10 s after spawning unless a Player-tagged
 * collider touches it first. A touch adds one to SharedState.partCount for the part's type and
 * plays a pickup effect. With the magnet on, from the PartMagnet preference or a boss drop,
 * FixedUpdate pulls the part toward the player.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterBinjaPartControl : MonoBehaviour {

	private BinjaPartsType partType;
	private UnderwaterEffectsController effectsManager;
	private bool partMagnet = false;
	private Transform playerTransform;

	void Awake() {
		effectsManager = UnityEngine.Object.FindObjectOfType(typeof(UnderwaterEffectsController)) as UnderwaterEffectsController;
		playerTransform = GameObject.Find("Player").transform;

		if (PlayerPrefs.GetInt("PartMagnet") == 1) TurnOnPartMagnet();
	}

	public void TurnOnPartMagnet() {
		partMagnet = true;
	}

	void FixedUpdate() {
		if (partMagnet) {
			//magnet the parts toward the player

			float dist = Vector3.Distance(playerTransform.position, transform.position);
			// Speed is 150 / dist^1.05 with a floor of 12: about 27.7 at 5 units, 13.4 at 10, and
			// 12 from about 11 units out.
			float speed = 150f / Mathf.Pow(dist, 1.05f);
			if (speed < 12) speed = 12f;

			transform.position = Vector3.MoveTowards(transform.position, playerTransform.position, speed * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter(Collider collider) {
		if (collider.CompareTag("Player")) {
			//count the part and play the pickup effect
			SharedState.partCount[this.partType] = SharedState.partCount[this.partType]+1;
			effectsManager.playPartCollected(transform.position + new Vector3(1, 0, -1.5f), partType);


			PoolManager.Pools["UnderwaterObjects"].Despawn(gameObject.transform);
		}
	}
	
	public void SetType(BinjaPartsType inPartType) {
		partType = inPartType;
		// The sprite name is "THB_" plus the enum name, e.g. "THB_Arm".
		string texName = "THB_" + partType.ToString();
		((GetComponent(typeof(tk2dSprite)) as tk2dSprite)).SetSprite(texName);
	}
	
	void OnSpawned() {
		Invoke("DespwanTimer", 10);
	}
	
	void OnDespawned() {
		// Cancels the 10 s timer and resets the magnet from the preference, so a magnet turned on
		// for a boss drop does not carry into the next use.
		CancelInvoke();
		partMagnet = PlayerPrefs.GetInt("PartMagnet") == 1;
	}
	
	void DespwanTimer() {
		PoolManager.Pools["UnderwaterObjects"].Despawn(gameObject.transform);
	}
}
