/*
 * A pickup whose type selects both its icon and the effect it applies when a Player-tagged object
 * collides with it. Awake caches the scene's game, player and effects controllers. setPowerUpType
 * stores the type that the later collision reads. After any Player contact the pickup returns
 * itself to the "Effects" pool.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpControl : MonoBehaviour {

	public float powerUpAmount;
	private PowerUpType powerUpType;
	private GameSceneController gameSceneControl;
	private PlayerControl playerControl;
	private EffectsManagerControl effectsManager;

	public virtual void  setPowerUpType ( PowerUpType type  ){
		string spriteName = null;
		powerUpType = type;
		if (powerUpType == PowerUpType.HP) {
			// The amount is read when this runs, so set powerUpAmount first. Exactly 1 gets the
			// HP1 icon; any other amount, such as 3 or 0.5, gets HP3.
			if (powerUpAmount == 1) {
				spriteName = "Icon_HP1";
			} else {
				spriteName = "Icon_HP3";
			}
		} else if (powerUpType == PowerUpType.SP) {
			spriteName = "Icon_SPMax";
		} else {
			spriteName = "Icon_Invincible";
		}
		(GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite(spriteName);
	}

	public virtual void  Awake (){
		gameSceneControl = (Object.FindObjectOfType(typeof(GameSceneController)) as GameSceneController);
		playerControl = (Object.FindObjectOfType(typeof(PlayerControl)) as PlayerControl);
		effectsManager = (Object.FindObjectOfType(typeof(EffectsManagerControl)) as EffectsManagerControl);
		rigidbody.mass = 0.08f;
	}

	public virtual void  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.CompareTag("Player")) {
			switch (powerUpType) {
			case PowerUpType.HP:
				effectsManager.playItemCollected(transform.position, new Color(1, 0.4f, 0.4f), effectsManager.healthPickupSound);
				gameSceneControl.healPlayer(powerUpAmount);
				break;
			case PowerUpType.SP:
				// The sum is truncated to int: a meter of 10 plus an amount of 2.7 becomes 12.
				playerControl.SpecialMeter = (int)(playerControl.SpecialMeter + powerUpAmount);
				effectsManager.playItemCollected(transform.position, new Color(1, 1, 0), effectsManager.healthPickupSound);
				break;
			case PowerUpType.Invincible:
				effectsManager.playItemCollected(transform.position, new Color(1, 1, 0), effectsManager.healthPickupSound);
				// Uses the fixed argument 15, not powerUpAmount.
				playerControl.StartInvincible(15);
				break;
			}
			// Runs for every Player collision, even when the type matched no case.
			PoolManager.Pools["Effects"].Despawn(gameObject.transform);
		}
	}

	public virtual void  Main (){
	}

}
