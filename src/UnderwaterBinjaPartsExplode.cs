/*
 * Turns a destroyed enemy into a spray of part pickups. SpawnParts spawns 5 copies of the level's
 * part prefab, or 10 with the PartMultiplier preference, gives each a rolled type and an explosion
 * push, then returns this group to the pool. The odds are static, so every instance and
 * BinjaPartsExplode share them. Each Awake resets them through SetOdds, so SetBossParts has to
 * come after that to take effect.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterBinjaPartsExplode : MonoBehaviour {
	private Transform childBinjaPart;
	
	/// <summary>
	/// These static fields hold the current drop odds out of 1000; they are not serialized.
	/// </summary>
	[System.NonSerialized]
	static protected int partMult;
	[System.NonSerialized]
	private static int ultraRareChance;
	[System.NonSerialized]
	private static int rareChance;
	[System.NonSerialized]
	private static bool bossParts;
	[System.NonSerialized]
	private static bool dropUltraRareBossPart;
	[System.NonSerialized]
	private static readonly BinjaPartsType[] commonParts = {BinjaPartsType.Arm, BinjaPartsType.Leg};
	[System.NonSerialized]
	private static readonly BinjaPartsType[] uncommonParts = {BinjaPartsType.Torso, BinjaPartsType.Head};
	[System.NonSerialized]
	private static readonly BinjaPartsType[] rareParts = {BinjaPartsType.ReceiverModule, BinjaPartsType.RotatorCuff, BinjaPartsType.StaticInducer};
	[System.NonSerialized]
	private static readonly BinjaPartsType[] ultrRareParts = {BinjaPartsType.ScanVisor, BinjaPartsType.StretchMotor, BinjaPartsType.PowerCore};
	private GameObject partObj;
	private UnderwaterGameControl gameControl;
	
	protected virtual void Awake() {
		gameControl = GameObject.Find("GameSceneManager").GetComponent(typeof(UnderwaterGameControl)) as UnderwaterGameControl;
		// The prefab is chosen by level, e.g. level 2 loads "UnderwaterBinjaPartStage2".
		partObj = Resources.Load("UnderwaterBinjaPartStage"+gameControl.currentLevel) as GameObject;
		SetOdds();
	}

	/// <summary>
	/// Also used by BinjaPartsExplode, the land counterpart.
	/// </summary>
	protected static void SetOdds() {
		bossParts = false;
		partMult = (PlayerPrefs.GetInt("PartMultiplier") == 1)? 2:1;
		// With the base odds, rolls 0–1 give ultra-rare (0.2%) and 2–21 give rare (2%); LuckyCharm
		// doubles the limits to 4 and 44.
		ultraRareChance = 2;
		rareChance = 22;
		if (PlayerPrefs.GetInt("LuckyCharm") == 1) {
			ultraRareChance *= 2;
			rareChance *= 2;
		}
	}

	/// <summary>
	/// Applies only once until the next SetOdds: it doubles the odds again, makes the next roll a
	/// sure ultra-rare and turns on the magnet for the parts spawned.
	/// </summary>
	public void SetBossParts() {
		if (!bossParts) {
			ultraRareChance *= 2;
			rareChance *= 2;
			bossParts = true;
			dropUltraRareBossPart = true;
		}
	}

	public virtual void SpawnParts() {
		childBinjaPart = partObj.transform;
		Transform newPart = null;
		for (int i = 0; i < 5 * partMult; i++) {
			newPart = PoolManager.Pools["UnderwaterObjects"].Spawn(childBinjaPart);
			var newPartControl = (newPart.GetComponent(typeof(UnderwaterBinjaPartControl)) as UnderwaterBinjaPartControl);
			if (bossParts) newPartControl.TurnOnPartMagnet();

			newPartControl.SetType(RollPartType(gameControl.currentLevel));

			// Each part starts between -0.5 and 2 on x and between -1 and 1 on z from the group.
			// It then gets an explosion force of 90000 centred on itself, with radius 10 and
			// upward modifier 10.
			newPart.transform.position = transform.position+ new Vector3(Random.Range(-.5f, 2f), 0, Random.Range(-1f, 1f));
			newPart.rigidbody.AddExplosionForce(90000, newPart.position, 10, 10);
		}
		
		PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
	}

	/// <summary>
	/// One roll of the part odds; also used by BinjaPartsExplode.
	/// </summary>
	protected static BinjaPartsType RollPartType(int level) {
		// rando runs 0–999. The bands are ultra-rare below ultraRareChance, rare up to rareChance,
		// uncommon up to 361 and common above; e.g. 50 gives Torso or Head and 500 gives Arm or
		// Leg, each pair at even odds.
		int rando = Random.Range(0, 1000);
		if (dropUltraRareBossPart || rando < ultraRareChance) {
			// The first roll uses up the forced boss drop.
			dropUltraRareBossPart = false;
			// Rare and ultra-rare tables are indexed by level, so level must stay
			// between 1 and 3.
			return ultrRareParts[level - 1];
		}
		else if (rando < rareChance) {
			return rareParts[level - 1];
		}
		else if (rando < 362) {
			return uncommonParts[Random.Range(0, uncommonParts.Length)];
		}
		else {
			return commonParts[Random.Range(0, commonParts.Length)];
		}
	}
}
