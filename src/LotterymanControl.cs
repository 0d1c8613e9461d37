/*
 * Spawns a pooled body for this character when the player first triggers it, then on a second
 * trigger plays a toss animation and throws power-up pickups into the air. startBehaviors must run
 * before tossItem, since tossItem, SpawnPowerUp and onAnimEvent all use the body it spawns. Two
 * one-shot flags make each step run once per spawn, and OnDespawned clears them and returns the
 * body to the pool.
 */
using System.Collections;
using UnityEngine;
using SmoothMoves;

/*
 * This script controls the non playable character Lotteryman.
 * 
 * He tosses power-ups up in the air for the player to collect.
*/
public class LotterymanControl : MonoBehaviour {
	
	/// <summary>
	/// Pooled body spawned in startBehaviors; null until then.
	/// </summary>
	private Transform lotterymanBody;
	private bool alreadyTossed;
	private bool alreadyStartedBehaviors;
	private GameSceneController gameControl;
	private PlayerControl playerControl;
	private EffectsManagerControl effectsControl;
	
	public virtual void Awake () {
		gameControl = (GameSceneController) FindObjectOfType (typeof(GameSceneController));
		playerControl = (PlayerControl) FindObjectOfType (typeof(PlayerControl));
		effectsControl = (EffectsManagerControl) FindObjectOfType (typeof(EffectsManagerControl));
	}

	public virtual void startBehaviors () {
		if (alreadyStartedBehaviors) return;
		
		alreadyStartedBehaviors = true;
		
		// Only the first call reaches here, so one body is spawned per activation.
		lotterymanBody = PoolManager.Pools ["BinjaBodies"].Spawn (PoolManager.Pools ["BinjaBodies"].prefabs["LotterymanBody"]);
		lotterymanBody.parent = transform;
		lotterymanBody.localPosition = new Vector3 (0, 0f, .5f);
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).RegisterUserTriggerDelegate (onAnimEvent);
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).Stop ();
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).Play ("Idle");
		
		// On level 4 the body is shrunk to half size and this position replaces the one set above.
		if (gameControl.currentLevel == 4) {
			lotterymanBody.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			lotterymanBody.localPosition = new Vector3(0, -0.31f, 0);
		}
	}


/*
 * This method plays the toss animation and effects, and spawns the power-ups shortly after.
*/
	public virtual void tossItem () {
		if (alreadyTossed) return;
		alreadyTossed = true;
		
		// The effects coroutine runs on its own timeline, apart from the toss animation and the
		// delayed spawn.
		StartCoroutine(Effects());
		
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).Stop ();
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).Play ("Item Toss");

		// Pickups appear 0.33 seconds after the toss animation starts.
		Invoke("SpawnPowerUp",0.33f);
	}
	
	protected virtual void SpawnPowerUp() {
		// Random.Range with integers excludes the maximum, so this picks 0, 1 or 2 with equal
		// chance.
		PowerUpType powerType = (PowerUpType) Random.Range (0,3);
		
		if (powerType == PowerUpType.HP) {
			// Pickups worth 1 or 3 are spawned until the total reaches at least this amount, so
			// the grant rounds up. For example, 7.4 might go 3, 3, then 1 at 1.4 and 1 at 0.4,
			// giving 8 in four pickups.
			float remainingHP = Random.Range(gameControl.playerTotalHealth/2f, gameControl.playerTotalHealth);
			float powerUpAmount = 0;
			while(remainingHP > 0) {
				if (remainingHP < 3)
					powerUpAmount = 1;
				else
					powerUpAmount = (Random.Range(0,2) != 0 ? 3 : 1);
				
				SpawnPowerUp(powerType, powerUpAmount, 1);
				
				remainingHP -= powerUpAmount;
			}
		} else if (powerType == PowerUpType.SP) {
			// Five pickups of 20 each, 100 in all.
			for (int i=0; i<5; i++) {
				SpawnPowerUp(powerType, 20, 1);
			}
		} else 
			SpawnPowerUp(powerType, 1, 2);
	
	}
	
	private void SpawnPowerUp(PowerUpType type, float powerUpAmount, float scale) {
		var tsfm = PoolManager.Pools["Effects"].Spawn(PoolManager.Pools["Effects"].prefabs["PowerUp"]);
		// Pickups start near the head sprite with random jitter and are thrown left and upward.
		tsfm.position = ((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).GetSpriteTransform ("Head").position + 
			new Vector3(Random.Range(-0.5f,0.5f),Random.Range(0,1f),0);
		tsfm.localScale = new Vector3(scale, scale, scale);
		tsfm.rigidbody.velocity = new Vector3(-Random.Range(1f,3),Random.Range(4f,6f),0);
		((PowerUpControl) tsfm.GetComponent(typeof(PowerUpControl))).powerUpAmount = powerUpAmount;
		((PowerUpControl) tsfm.GetComponent(typeof(PowerUpControl))).setPowerUpType(type);
	}

	/// <summary>
	/// Pauses the game action for seven impact bursts 0.2 seconds apart, about 1.4 seconds, then
	/// resumes it.
	/// </summary>
	private IEnumerator Effects() {
		StartCoroutine (effectsControl.playSnackTime (transform));
		effectsControl.PlayILikeSancks ();

		gameControl.PauseAction ();

		for (int i=0; i<7; i++) {
			effectsControl.playImpactNoEffect(transform.position + 
			                                  new Vector3(Random.Range(-2, 2), Random.Range(-2, 2) + 3, 0));
			yield return new WaitForSeconds (.2f);
		}

		gameControl.ResumeAction ();
	}
	
	/// <summary>
	/// Any user trigger fired by the body's animations switches it to the after-toss idle.
	/// </summary>
	private void  onAnimEvent(UserTriggerEvent trigger)
	{
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).Stop ();
		((BoneAnimation) lotterymanBody.GetComponent (typeof(BoneAnimation))).Play ("Idle After Toss");
	}

	/// <summary>
	/// Returns the body to the pool and clears the one-shot flags so a reused pooled instance can
	/// start and toss again.
	/// </summary>
	public virtual void OnDespawned () {
		// The body exists only if startBehaviors ran, so it is returned to the pool only then.
		if (alreadyStartedBehaviors) {
			lotterymanBody.parent = null;
			PoolManager.Pools ["BinjaBodies"].Despawn (lotterymanBody);
		}
		alreadyTossed = alreadyStartedBehaviors = false;
	}
}
