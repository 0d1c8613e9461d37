using UnityEngine;

/// <summary>
/// The land counterpart of UnderwaterBinjaPartsExplode, spawned from the "Effects" pool where a
/// binja or boss blows up. It rolls parts with the same odds and part types, but the land levels
/// have no part pickup, so each part is counted as collected at once.
/// </summary>
[System.Serializable]
public class BinjaPartsExplode : UnderwaterBinjaPartsExplode {
	private GameSceneController gameControl;
	
	protected override void Awake() {
		gameControl = GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController)) as GameSceneController;
		SetOdds();
	}
	
	public override void SpawnParts() {
		SpawnParts(5);
	}
	
	/// <summary>
	/// count parts, doubled with the multiplier. Level 4 has no parts of its own and uses the
	/// level 3 table.
	/// </summary>
	public void SpawnParts(int count) {
		int level = (gameControl.currentLevel > 3)? 3 : gameControl.currentLevel;
		for (int i = 0; i < count * partMult; i++) {
			BinjaPartsType partType = RollPartType(level);
			SharedState.partCount[partType] = SharedState.partCount[partType]+1;
		}
		
		PoolManager.Pools["Effects"].Despawn(transform);
	}
}
