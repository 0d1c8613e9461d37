/*
 * Drives a pooled flying enemy. OnSpawned resets its state, places it 15 units ahead of the player
 * and picks one of two vertical patterns, which FixedUpdate applies while sliding it left. Hits
 * arrive through OnTriggerEnter, onSpecialHit and onParryHit; OnHit lowers hp and leads either to
 * a "DMG" animation or to playDeath. The "Explode" animation's trigger event then returns the body
 * to the "BinjaBodies" pool, where OnDespawned stops timers and the tween.
 */
using SmoothMoves;
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;

[Serializable]
public class BinjaFlyerControl : MonoBehaviour
{
	private float hp;
	private BoneAnimation boneAnim;

	//references
	private GameSceneController gameControl;
	private EffectsManagerControl effectsControl;
	private PlayerControl playerControl;

	private String currentEventAnimation;

	private int moveType;
	private Tweener tweener;
	private bool dead;
	public bool stopMoving;

	private int parryHits;

	public virtual void Awake ()
	{
		// The animation's user triggers are routed to onAnimEvent, which ends DMG and Explode
		// playback.
		boneAnim = (BoneAnimation)GetComponent (typeof(BoneAnimation));
		boneAnim.RegisterUserTriggerDelegate (onAnimEvent);
		gameControl = (GameSceneController)GameObject.FindObjectOfType (typeof(GameSceneController));
		effectsControl = (EffectsManagerControl)GameObject.FindObjectOfType (typeof(EffectsManagerControl));
		playerControl = (PlayerControl)GameObject.FindObjectOfType (typeof(PlayerControl));
	}
	
	
	public virtual void OnSpawned ()
	{
		stopMoving = false;
		dead = false;
		parryHits = 0;
		rigidbody.velocity = Vector3.zero;
		rigidbody.mass = .1f;
		// Scales base health by the scene's multiplier, for example 10 * 1.5 = 15.
		hp = 10 * gameControl.hpMultiplier;
		playAnimation ("Idle");
		collider.enabled = true;

		// The integer overload excludes the upper bound, so moveType is 0 or 1.
		moveType = UnityEngine.Random.Range (0, 2);

		transform.Find("Root/Head/Head_Sprite").transform.localScale = new Vector3 (0.007F, 0.007F, 1);

		transform.position = playerControl.transform.position + new Vector3 (15, 2, 0);

		if(moveType == 1)
		{
			transform.position = new Vector3 (transform.position.x, playerControl.transform.position.y, transform.position.z);
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, -10, rigidbody.velocity.z);

			// Moves the Y velocity from -10 to 10 over one second and back, looping forever, so
			// the flyer bobs around the player's height.
			tweener = HOTween.To (this.rigidbody, 1, new TweenParms ().Prop("velocity", new PlugVector3Y(10)).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
		}



		// Destroys the flyer after 15 seconds even if it is never hit.
		Invoke ("playDeath", 15);

		currentEventAnimation = null;
	}
	
	public virtual void FixedUpdate()
	{
		if (dead || stopMoving) {
			return;
								}
		
		
		// Under FixedUpdate, deltaTime is the fixed step, so this is a leftward drift of 4 units
		// per second.
		transform.position = new Vector3 (transform.position.x - (4 * Time.deltaTime), transform.position.y, transform.position.z);

		if (transform.position.x < playerControl.transform.position.x - 20) {
			PoolManager.Pools["BinjaBodies"].Despawn(transform);
		} else if (moveType == 0) {
			// Pattern 0 eases toward the player's height. Only the downward rate is capped: from 3
			// units above it sinks 1 unit per second, while from 2 units below it rises 2 units
			// per second.
			float dis = transform.position.y - playerControl.transform.position.y;
			if(dis > 1)
			{
				dis = 1;
			}
			transform.position = new Vector3 (transform.position.x, transform.position.y - dis  * Time.deltaTime, transform.position.z);

		}


	}
	

	
	public virtual void onSpecialHit(Vector3 playerPos)
	{
		if (dead) {
			return;
				}
		OnHit (0, true);
		if (playerControl.selectedCharacter != PlayableCharacter.Alpha && playerControl.selectedCharacter != PlayableCharacter.AntiBravoman && playerControl.selectedCharacter != PlayableCharacter.BravoMaster) {
			// Pushes along the unit vector pointing away from the player. BravoMaster instead
			// launches the flyer straight up, and the other two characters apply no force.
			rigidbody.AddForce ((transform.position - Vector3.MoveTowards (transform.position, playerPos, 1)) * 152f);
				} else if(playerControl.selectedCharacter == PlayableCharacter.BravoMaster){
			rigidbody.AddForce (new Vector3(0, 152, 0));
				}
	}
	
	public virtual bool onParryHit (Vector3 playerPos)
	{
		// Each parry within 0.1 s of the last adds to the count, and the timer restarts every
		// time.
		parryHits++;
		CancelInvoke ("resetParryHits");
		Invoke ("resetParryHits", .1f);

		
		Vector3 direction = transform.position - Vector3.MoveTowards (transform.position, playerPos, 1);

		// Lifts shallow directions to a minimum upward slope. With parryHits 1, any y between -0.5
		// and 0.55 becomes 0.55.
		if (direction.y > -.5f && direction.y < .35f + (parryHits * .2f)) {
			direction.y = .35f + (parryHits * .2f);
				}

		// The count is at least 1 here, so the multiplier is 40 for the first hit, 20 for the
		// second and 13.3 for the third.
		rigidbody.AddForce (direction * 10f * (1f/ ((float)parryHits / 4)));

		return true;
	}

	private void resetParryHits()
	{
		parryHits = 0;
	}
	
	public virtual void OnTriggerEnter(Collider collider)
	{
		if (dead) {
			return;
				}
		
		// Keeps the text before the first '(', dropping Unity's "(Clone)" suffix.
		String name = collider.gameObject.name.Split(new char[]{'('})[0];
		
		if (collider.gameObject.CompareTag ("Player")) {
			playDeath(false);
			((PlayerControl)(collider.gameObject.GetComponent(typeof(PlayerControl)))).onHit();
		} else if ((name.Contains ("Fist") || name.Contains ("Foot"))
		           && (!((BravomanLimbControl)(collider.GetComponent(typeof(BravomanLimbControl)))).didHit
		               && ((BravomanLimbControl)(collider.gameObject.GetComponent(typeof(BravomanLimbControl)))).isAttackingForward())
		           || name.Equals ("Face") || name.Equals("torso")) {
			// A Fist or Foot limb only counts if it has not hit yet and is attacking forward. A
			// Face or torso collider always counts.
			OnHit (playerControl.attackDamage, false);

			rigidbody.AddForce ((transform.position - Vector3.MoveTowards (transform.position, playerControl.transform.position, 1)) * 124f);

			effectsControl.playImpact(transform.position);
			if(((BravomanLimbControl)(collider.GetComponent(typeof(BravomanLimbControl)))) != null){
				((BravomanLimbControl)(collider.GetComponent(typeof(BravomanLimbControl)))).didHit = true;
					}
		}
		
		
	}
	
	private void OnHit (float damage, bool isSpecial)
	{
		if (dead) {
			return;
				}

		if (isSpecial) {
			hp = playerControl.SpecialDamage (hp);
		} else {
			hp -= damage;
		}
		if (hp <= 0) {
			// Only kills by ordinary hits add 4 to the special meter.
			if(!isSpecial)
				playerControl.SpecialMeter = playerControl.SpecialMeter + 4;
			playDeath(true);
		} else {
			playAnimation ("DMG");
		}
	}

	
	public virtual void playDeath()
	{
		playDeath(false);
	}
	
	public virtual void playDeath(bool fromDamage)
	{
		dead = true;
		playAnimation ("Explode");

		// Level 4 uses the squishy explosion sound and spawns no body parts.
		if (gameControl.currentLevel == 4) {
			effectsControl.playExplosion (transform.position, effectsControl.explosionSquishySound);
				} else {
			effectsControl.playExplosion (transform);
				}

		if (fromDamage && gameControl.currentLevel != 4) {
			Transform effect = PoolManager.Pools["Effects"].Spawn( PoolManager.Pools["Effects"].prefabs["BinjaParts"]);
			effect.transform.position = transform.position;
			((BinjaPartsExplode)(effect.GetComponent(typeof(BinjaPartsExplode)))).SpawnParts(2);
		}
	}
	
	public virtual void playAnimation(String name)
	{
		
		boneAnim.Stop ();
		boneAnim.Play (name);
		if(!name.Equals ("Idle")){
						currentEventAnimation = name;
				}
	}
	
	private void onAnimEvent (UserTriggerEvent trigger)
	{
		

		// Idle is never recorded, so triggers fired during Idle do nothing. After DMG the flyer
		// returns to Idle.
		if(!String.IsNullOrEmpty(currentEventAnimation)){
			if(currentEventAnimation.Equals("Explode")){
				DespawnEnemy();
				return;
			}
				
				boneAnim.Stop ();
				currentEventAnimation = null;
				boneAnim.Play ("Idle");
				
				
		}
	}
	
	public virtual void DespawnEnemy()
	{
		collider.enabled = false;
		// Skips the despawn if the object is already inactive.
		if(gameObject.activeInHierarchy)
			PoolManager.Pools["BinjaBodies"].Despawn(transform);
	}
	
	public virtual void OnDespawned()
	{
		// Clears the 15 second death timer and any pending parry reset.
		CancelInvoke();
		if(tweener != null)
			tweener.Kill();
	}

}
