/*
 * Drives a pooled rock obstacle through its life. OnSpawned resets the rock and starts a downward
 * tween. LateUpdate turns it to face the camera, spins it and fades it in by its distance to the
 * player. A trigger hit from the player or a torpedo breaks it: the rock despawns into the
 * "UnderwaterObjects" pool, and rocks wider than 5 first spawn 2 to 5 half-scale pieces from that
 * pool. Each piece goes through StartDelayedTrigger and RandomRock(rockSize), so a piece's
 * rockSize is never below its parent's.
 */
using System;
using UnityEngine;
using UnderwaterEnums;
using PathologicalGames;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

[Serializable]
public class UnderwaterRockControl : MonoBehaviour
{
  private Tweener movementTweener;
	private float rotationZ;
	private float rotationSpeedZ;
	private int rockSize;
	private Camera target;
	private Transform playerTransform;
	private Transform rockPrefab;
	private UnderwaterEffectsController effectControl;
	private UnderwaterGameControl gameControl;
	private Camera mainCamera;
	private tk2dSprite sprite;
	
	public virtual void Awake()
	{
		rockPrefab = ((UnderwaterGameControl) FindObjectOfType(typeof(UnderwaterGameControl))).rockTransform;
		target = (Camera) GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		playerTransform = GameObject.Find("Player").transform;
		effectControl = (UnderwaterEffectsController) FindObjectOfType(typeof(UnderwaterEffectsController));
		gameControl = (UnderwaterGameControl) FindObjectOfType(typeof(UnderwaterGameControl));
		mainCamera = (Camera) GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		sprite = (tk2dSprite) GetComponent(typeof(tk2dSprite));
	}
	
	public virtual void OnSpawned()
    {
		if (movementTweener != null) {
			movementTweener.Kill();
		}
		// The previous tween is killed first because pooled rocks are reused, and an old tween
		// would keep moving the transform. The new tween moves only local y, to -30, over a random
		// 10 to 20 seconds, and leaves x and z as the spawner set them.
		movementTweener = HOTween.To(transform, UnityEngine.Random.Range(10f, 20f), new TweenParms().Prop("localPosition", new PlugVector3Y(-30)));
		RandomRock(0);
		transform.localScale = new Vector3(20, 20, 0);
		((Collider) GetComponent(typeof(Collider))).enabled = true;
		rotationZ = 0;
		rotationSpeedZ = UnityEngine.Random.Range(-0.5f, 0.5f);
		target = mainCamera;
		// Alpha starts at 0, and LateUpdate raises it with distance, so the rock fades in rather
		// than appearing at once.
		renderer.material.color = new Color(1, 1, 1, 0);
    }
	
	public virtual void RandomRock(int sizeOrSmaller)
	{
		// generate rand num that is size or smaller
		int sizeClass = UnityEngine.Random.Range(sizeOrSmaller,3);
		int randNum = 0;
		switch (sizeClass) {
			case 0:
				randNum = UnityEngine.Random.Range(1,7);
				break;
			case 1:
				randNum = UnityEngine.Random.Range(2,7);
				break;
			case 2:
				randNum = UnityEngine.Random.Range(4,7);
				break;
		}
		// Sprite numbers map to rockSize as 1 → 0, 2–3 → 1 and 4–6 → 2. Class 2 draws only 4 to 6,
		// so it always gives rockSize 2, while class 0 can give any rockSize.
		sprite.SetSprite("UW_Rock_Debrie_0" + randNum);
		if (randNum == 1) {
			rockSize = 0;
		} else if (randNum < 4) {
			rockSize = 1;
		} else {
			rockSize = 2;
		}
	}
	
	public virtual void LateUpdate()
    {
        // The rock stays alive while its local x is at most 30 past the player's; beyond that it
        // goes back to the pool.
        if (transform.localPosition.x <= playerTransform.localPosition.x + 30) {
			// static noise rotation
			rotationZ += rotationSpeedZ;
			// The camera-facing orientation is rebuilt every frame and the accumulated Z spin is
			// applied on top, so the rotations do not compound.
			transform.LookAt(transform.position + target.transform.rotation * Vector3.back, target.transform.rotation * Vector3.up);
			transform.Rotate(0, 0, rotationZ);
			
			float distanceFromPlayer = Vector3.Distance(playerTransform.position, transform.position);
			// Within 5 units the colour keeps its last value. At distance 20, alpha = 0.025*40 =
			// 1.0 and brightness = 0.015*40+0.1 = 0.7; at 60 alpha reaches 0.
			if (distanceFromPlayer > 5) {
				// change fog
				float foggyness = 0.025f*(60 - distanceFromPlayer);
				float brightness = 0.015f*(60-distanceFromPlayer) + 0.1f;
				Color newColor = renderer.material.color;
				newColor.a = foggyness;
				renderer.material.color = newColor;
				if (brightness>1) {
					brightness = 1;
				}
				Color newColorr = renderer.material.color;
				newColorr.r = brightness;
				renderer.material.color = newColorr;
				Color newColorg = renderer.material.color;
				newColorg.g = brightness;
				renderer.material.color = newColorg;
			}
			
		} else {
			// delete this rock
			PoolManager.Pools["UnderwaterObjects"].Despawn( transform );
		}
    }
	
	public virtual void OnTriggerEnter(Collider collider)
	{
		// deactivated
		if (!gameObject.activeInHierarchy) {
			return;
		}
		if ((UnderwaterPlayerControl) collider.gameObject.GetComponent(typeof(UnderwaterPlayerControl)) != null || (TorpedoControl) collider.gameObject.GetComponent(typeof(TorpedoControl)) != null) {
			// Torpedo hits skip the explosion. Player hits play one scaled by localScale/20, which
			// gives 1 for a full 20-scale rock.
			if ((TorpedoControl) collider.gameObject.GetComponent(typeof(TorpedoControl)) == null) {
				// not torpedo, play explosion
				effectControl.playExplosion(transform.position, transform.localScale/20);
			}
			
			// stop moving
			((Collider) GetComponent(typeof(Collider))).enabled = false;
			movementTweener.Kill();

			
			// split rock
			if (transform.localScale.x > 5) {
				int spawnCount = UnityEngine.Random.Range(2, 6); // rand count
				Transform newRockSpawn  = null;
				for (int i = 0; i < spawnCount; i++) {
					newRockSpawn = PoolManager.Pools["UnderwaterObjects"].Spawn( rockPrefab );
					((UnderwaterRockControl) newRockSpawn.GetComponent(typeof(UnderwaterRockControl))).StartDelayedTrigger();
					newRockSpawn.parent = gameControl.transform;
					newRockSpawn.localPosition = new Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f), 0) + transform.localPosition;
					newRockSpawn.localScale = new Vector3(transform.localScale.x/2, transform.localScale.y/2, 0);
					((UnderwaterRockControl) newRockSpawn.GetComponent(typeof(UnderwaterRockControl))).RandomRock( rockSize );
				}
			}

			// destroy
			PoolManager.Pools["UnderwaterObjects"].Despawn( transform );
		}
    }
	
	public virtual float GetDamage()
	{
		// Damage grows with width and falls with rockSize. Scale 20 with rockSize 0 gives
		// 1*(3/1/3) = 1, and rockSize 2 gives 1/3. Scale 10 with rockSize 1 gives 0.5*0.5 = 0.25.
		return transform.localScale.x/20 * (3f/(this.rockSize+1f)/3f);
	}
	
	public virtual void StartDelayedTrigger()
	{
		((Collider) GetComponent(typeof(Collider))).enabled = false;
		// Invoke finds enableTrigger by its name string, so renaming that method stops the
		// collider from being turned back on.
		Invoke("enableTrigger", 0.1f);
	}
	
	public virtual void enableTrigger()
	{
		((Collider) GetComponent(typeof(Collider))).enabled = true;
	}
}
