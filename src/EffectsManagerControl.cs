using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// On "EffectsManager" in the land levels. Sparks, smoke, explosions, pickups and projectiles are
/// spawned from the "Effects" pool; an effect whose prefab is not set is skipped. Sounds play on
/// this object's AudioSource, and enemies, pickups and screens read their clips from here.
/// </summary>
[System.Serializable]
public class EffectsManagerControl : MonoBehaviour {
	
	public Transform impactPrefab;
	public Transform impactNoEffectPrefab;
	public Transform explosionPrefab;
	public Transform missilePrefab;
	public Transform missileExplosionPrefab;
	public Transform bombExplosionPrefab;
	public Transform jumpSmokePrefab;
	public Transform landSmokePrefab;
	public Transform benjaminNotePrefab;
	public Transform itemCollectedPrefab;
	public Transform snackTimePrefab;
	
	public AudioClip impactSound;
	public AudioClip enemyImpactSound;
	public AudioClip impactNoEffectSound;
	public AudioClip enemyImpactNoEffectSound;
	public AudioClip missileExplosionSound;
	public AudioClip bombExplosionSound;
	public AudioClip iLikeSnacksSound;
	public AudioClip parrySound;
	
	public AudioClip windmillSound;
	public AudioClip heavySwordSwipe;
	public AudioClip binjaJumpSound;
	public AudioClip attackBomberAttackSound;
	public AudioClip attackBomberDeathSound;
	public AudioClip binjaStunSound;
	public AudioClip binjaExplosion;
	public AudioClip explosionSquishySound;
	public AudioClip healthPickupSound;
	public AudioClip specialFilledSound;
	public AudioClip partUncommonPickupSound;
	public AudioClip partRarePickupSound;
	public AudioClip partUltraRarePickupSound;
	public List<AudioClip> swipeSounds = new List<AudioClip>();
	
	/// <summary>
	/// Damage and reach of playDamageableExplosion, a kamikaze binja blowing up at the player.
	/// </summary>
	public float explosionDamage = 2;
	public float explosionDamageRadius = 3;
	/// <summary>
	/// Seconds an effect without a tk2d animation stays before it goes back to the pool.
	/// </summary>
	public float effectLifetime = 2.1f;
	/// <summary>
	/// Seconds the snack time effect stays: the lotteryman's pause of seven 0.2 s bursts.
	/// </summary>
	public float snackTimeDuration = 1.4f;
	
	public void playImpact(Vector3 position) {
		playImpact(position, false);
	}
	
	/// <summary>
	/// enemyAttack is true when an enemy's weapon or projectile strikes, and picks the enemy's
	/// impact sound instead of the sound of the player's blow.
	/// </summary>
	public void playImpact(Vector3 position, bool enemyAttack) {
		spawnEffect(impactPrefab, position, "Impact");
		PlaySound(enemyAttack ? enemyImpactSound : impactSound);
	}
	
	public void playImpactNoEffect(Vector3 position) {
		playImpactNoEffect(position, false);
	}
	
	/// <summary>
	/// A hit that does no damage (armour, a parried blow, a pushed binja): its own spark and sound.
	/// </summary>
	public void playImpactNoEffect(Vector3 position, bool enemyAttack) {
		spawnEffect(impactNoEffectPrefab, position, "ImpactNoEffect");
		PlaySound(enemyAttack ? enemyImpactNoEffectSound : impactNoEffectSound);
	}
	
	public void playExplosion(Vector3 position, AudioClip sound) {
		spawnEffect(explosionPrefab, position, "Explosion");
		PlaySound(sound);
	}
	
	public void playExplosion(Transform target) {
		playExplosion(target.position, binjaExplosion);
	}
	
	/// <summary>
	/// An explosion that also hurts the player within explosionDamageRadius.
	/// </summary>
	public void playDamageableExplosion(Vector3 position) {
		playExplosion(position, binjaExplosion);
		
		PlayerControl playerControl = (PlayerControl) FindObjectOfType(typeof(PlayerControl));
		if (playerControl && Vector3.Distance(playerControl.transform.position, position) <= explosionDamageRadius)
			playerControl.onHit(explosionDamage);
	}
	
	public void playMissileExplosion(Vector3 position) {
		spawnEffect(missileExplosionPrefab, position, "Explosion");
		PlaySound(missileExplosionSound);
	}
	
	/// <summary>
	/// Fires a missile (MissileControl), which returns itself to the pool when it hits something.
	/// </summary>
	public void playMissile(Vector3 position, Vector3 velocity, Vector3 eulerAngles, Vector3 scale) {
		if (!missilePrefab) return;
		Transform missile = PoolManager.Pools["Effects"].Spawn(missilePrefab, position, Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z));
		missile.localScale = scale;
		missile.rigidbody.velocity = velocity;
	}
	
	public void playBombExplosion(Transform bomb) {
		spawnEffect(bombExplosionPrefab, bomb.position, "Explosion");
		PlaySound(bombExplosionSound);
	}
	
	public void playJumpSmoke(Vector3 position) {
		spawnEffect(jumpSmokePrefab, position, "JumpSmoke");
	}
	
	public void playLandSmoke(Vector3 position) {
		spawnEffect(landSmokePrefab, position, "LandSmoke");
	}
	
	/// <summary>
	/// Fires Benjamin's note (BenjaminAttackNoteControl), which aims itself at the player.
	/// </summary>
	public void playBenjaminNoteAttack(Vector3 position) {
		if (!benjaminNotePrefab) return;
		PoolManager.Pools["Effects"].Spawn(benjaminNotePrefab, position, benjaminNotePrefab.rotation);
	}
	
	public void playItemCollected(Vector3 position, Color color, AudioClip sound) {
		Transform effect = spawnEffect(itemCollectedPrefab, position, "ItemCollected");
		if (effect && effect.GetComponent(typeof(tk2dSprite)))
			((tk2dSprite) effect.GetComponent(typeof(tk2dSprite))).color = color;
		PlaySound(sound);
	}
	
	/// <summary>
	/// Coroutine: shows the snack time effect over the lotteryman while he hands out his items.
	/// </summary>
	public IEnumerator playSnackTime(Transform lotteryman) {
		if (!snackTimePrefab) yield break;
		
		Transform effect = PoolManager.Pools["Effects"].Spawn(snackTimePrefab, lotteryman.position + new Vector3(0, 3, 0), snackTimePrefab.rotation);
		yield return new WaitForSeconds(snackTimeDuration);
		
		if (effect.gameObject.activeInHierarchy) PoolManager.Pools["Effects"].Despawn(effect);
	}
	
	public void PlayILikeSancks() {
		PlaySound(iLikeSnacksSound);
	}
	
	public void PlayParrySound() {
		PlaySound(parrySound);
	}
	
	public void PlaySound(AudioClip sound) {
		if (audio && sound) audio.PlayOneShot(sound);
	}
	
	/// <summary>
	/// An effect with a tk2d animation plays clip and goes back to the pool when the clip ends, as
	/// UnderwaterEffectsController's pickups do; any other effect goes back after effectLifetime.
	/// </summary>
	private Transform spawnEffect(Transform prefab, Vector3 position, string clip) {
		if (!prefab) return null;
		
		Transform effect = PoolManager.Pools["Effects"].Spawn(prefab, position, prefab.rotation);
		var anim = (effect.GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator);
		if (anim) {
			anim.Play(clip);
			anim.AnimationCompleted = onAnimClipComplete;
		} else {
			StartCoroutine(despawnAfter(effect, effectLifetime));
		}
		return effect;
	}
	
	void onAnimClipComplete(tk2dSpriteAnimator sprite, System.Object clipId) {
		PoolManager.Pools["Effects"].Despawn(sprite.transform);
	}
	
	private IEnumerator despawnAfter(Transform effect, float delay) {
		yield return new WaitForSeconds(delay);
		if (effect.gameObject.activeInHierarchy) PoolManager.Pools["Effects"].Despawn(effect);
	}
}
