/*
 * Spawns pooled explosion and part-pickup effects from the "EffectsPool" and plays their sounds
 * through this object's audio source. Every playExplosion overload passes its defaults into the
 * four-argument version, which places, scales and animates the explosion and starts its despawn
 * timer. playPartCollected picks a tint and sound by part rarity, puts a sprite effect under this
 * controller, and hooks onAnimClipComplete so the pool takes the sprite back when its clip ends.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnderwaterEffectsController : MonoBehaviour {
	
	public Transform explosionBoneAnimationTransform;
	private object gamePlaneTransform;
	public AudioClip underwaterExplosion;
	public AudioClip UnderwaterBinjaExplodeSound;
	public AudioClip partCommonPickupSound;
	public AudioClip partUncommonPickupSound;
	public AudioClip partRarePickupSound;
	public AudioClip partUltraRarePickupSound;

	
	void Start() {
		gamePlaneTransform = GameObject.Find("GameSceneManager").transform;
	}
	
	public void playExplosion(Vector3 position, Vector3 scale, string animation, AudioClip sound) {
		// The explosion prefab needs both a BoneAnimation and an UnderwaterExplosionControl, since
		// both are fetched and called with no null check.
		Transform explosion = PoolManager.Pools["EffectsPool"].Spawn(explosionBoneAnimationTransform);
		explosion.position = position;
		explosion.localScale = scale;
		(explosion.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Play(animation);
		(explosion.GetComponent(typeof(UnderwaterExplosionControl)) as UnderwaterExplosionControl).StartDespawnTimer();
		// Volume follows the x scale of the explosion.
		audio.PlayOneShot(sound, explosion.localScale.x);
	}

	/// <summary>
	/// Because volume follows scale.x, a scale of (2,2,2) plays the clip at volume 2.
	/// </summary>
	public void playExplosion(Vector3 position, Vector3 scale) {
		playExplosion(position, scale, "Explosion 3 Chain", underwaterExplosion);
	}
	
	/// <summary>
	/// Vector3.one keeps both the size and the volume at 1.
	/// </summary>
	public void playExplosion(Vector3 position, string animation) {
		playExplosion(position, Vector3.one, animation, underwaterExplosion);
	}
	
	public void playExplosion(Vector3 position) {
		playExplosion(position, new Vector3(1, 1, 1), "Explosion 3 Chain", underwaterExplosion);
	}

	/// <summary>
	/// Only the sound clip differs from the plain one-argument explosion.
	/// </summary>
	public void playBinjaExplosion(Vector3 position) {
		playExplosion(position, new Vector3(1, 1, 1), "Explosion 3 Chain", UnderwaterBinjaExplodeSound);
	}
	
	/// <summary>
	/// Returns the pickup sprite to the pool when its animation ends.
	/// </summary>
	void onAnimClipComplete(tk2dSpriteAnimator sprite, System.Object clipId) {
		PoolManager.Pools["EffectsPool"].Despawn(sprite.transform);
	}

	public void playPartCollected(Vector3 position, BinjaPartsType partType) {
		// Dividing by 255 maps byte-style channels into the 0..1 range Color uses; common and
		// uncommon parts share this green.
		Color color = new Color(0, 255, 0, 255) / 255;
		AudioClip sound = null;
		switch (partType) {
		case BinjaPartsType.Arm:
		case BinjaPartsType.Leg:
			sound = partCommonPickupSound;
			break;
		case BinjaPartsType.Torso:
		case BinjaPartsType.Head:
			color = new Color(0, 255, 0, 255) / 255;
			sound = partUncommonPickupSound;
			break;
		case BinjaPartsType.ReceiverModule:
		case BinjaPartsType.StaticInducer:
		case BinjaPartsType.RotatorCuff:
			color = new Color(208, 224, 227, 255) / 255;
			sound = partRarePickupSound;
			break;
		case BinjaPartsType.PowerCore:
		case BinjaPartsType.ScanVisor:
		case BinjaPartsType.StretchMotor:
			color = new Color(122, 122, 122, 255) / 255;
			sound = partUltraRarePickupSound;
			break;
		}


		// The prefab is looked up by name in that pool's prefab table, so it has to be registered
		// there.
		Transform effect = PoolManager.Pools["EffectsPool"].Spawn(PoolManager.Pools["EffectsPool"].prefabs["UnderwaterPartCollected"]);
		
		((tk2dSprite) effect.GetComponent(typeof(tk2dSprite))).color = color;


		// Parented here before scaling, so the 12x scale is relative to this controller.
		effect.parent = transform;
		effect.localScale = new Vector3(12, 12, 1);
		// Setting the world position after parenting leaves it unaffected by this controller's
		// transform.
		effect.position = position;


		var anim = (effect.GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator);
		anim.Play("PartCollected");
		// The handler is assigned rather than added, so a reused sprite never gets it twice.
		anim.AnimationCompleted = onAnimClipComplete;

		// Any type not in the switch leaves sound null.
		audio.PlayOneShot(sound);
	}
}
