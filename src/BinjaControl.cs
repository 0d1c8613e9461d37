/*
 * Runs one pooled enemy in a side-scroller, from its setup through its attacks to its death. The
 * first startBehaviors call sets the enemy up once: type, health, damage, size, a pooled body and
 * a health bar. Each call then schedules the type's routine with Invoke and InvokeRepeating, while
 * Update moves walking types left. Every animation goes through playAnimation, which keeps one
 * looping default clip and one prioritized event clip; onAnimEvent ends the event clip. onHit
 * lowers health and either restarts behaviors or starts the chain playExplodeSequence,
 * completeExplosion, DelayedDespawn, and OnSpawned clears per-life state so the pool can reuse the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmoothMoves;

[System.Serializable]
public class BinjaControl:MonoBehaviour
{
	
	/// <summary>
	/// Set in Start when the scene's level is 4. It selects SetupAttackBomber, the bomber health
	/// bar offset and the missile chance in punch, and it stops explosion parts from spawning.
	/// </summary>
	private bool isAttackBomber;
	public Transform explosionPrefab;
	public BinjaTypes binjaType;
	public bool collidingFront = false;
	/// <summary>
	/// Number of back-jumps a KatanaDefensive enemy can still make in onPlayerAttackApproach.
	/// OnSpawned sets it back to 3.
	/// </summary>
	public int defensiveBinjaBackupCount = 3;
	/// <summary>
	/// The inspector value is overwritten during setup by a base value per type, which is then
	/// multiplied by the scene's hpMultiplier and halved for tiny enemies.
	/// </summary>
	public float health = 20;
	
	/// <summary>
	/// Health right after setup, truncated to int. It is the denominator of the health bar fill in
	/// onHit.
	/// </summary>
	private int originalHealth;
	/// <summary>
	/// True once startBehaviors has done the one-time body and health bar setup. OnDespawned does
	/// nothing while it is false, and OnSpawned clears it so the next life sets up again.
	/// </summary>
	private bool spawned = false;
	private Transform binjaBody;
	private BoneAnimation binjaBoneAnimation;
	
	private bool onGround;
	public bool dead = false;
	/// <summary>
	/// Gates Update and blocks re-entry into startBehaviors. Clearing it lets a later
	/// startBehaviors call schedule the routine again without redoing setup.
	/// </summary>
	private bool behaviorsTriggered = false;
	/// <summary>
	/// Update moves the enemy only while this is true. The attack routines clear it and run() sets
	/// it again.
	/// </summary>
	private bool running = true;
	/// <summary>
	/// Filled in Main. An event clip replaces the current one only if its number is strictly
	/// higher. Any non-default clip name passed to playAnimation needs an entry here, because the
	/// lookup throws once an event clip is already playing.
	/// </summary>
	private Dictionary<string, int> eventAnimationPriority = new Dictionary<string, int>();
	/// <summary>
	/// Only the keys are read. A name found here is treated as a looping default clip rather than
	/// an event clip.
	/// </summary>
	private Dictionary<string, int> defaultAnimations = new Dictionary<string, int>();
	
	/// <summary>
	/// Time.time of the last damaging contact. onWeaponCollide uses it to allow at most one hit on
	/// the player every 0.2 s.
	/// </summary>
	private float lastAttacked;
	/// <summary>
	/// Set by the delayed swing sound methods and cleared when a clip ends or is replaced. While it
	/// is true, isVulnerable refuses hits on any section except "top".
	/// </summary>
	private bool attacking = false;
	
	private EffectsManagerControl effectsControl;
	
	public Transform healthBarPrefab;
	private Transform healthBar;
	
	private GameSceneController gameSceneControl;
	
	private PlayableCharacter playerType;
	private PlayerControl playerControl;
	
	/// <summary>
	/// Chosen in SetupBinja. A tiny enemy has half health and half damage, and gets a raised,
	/// doubled health bar and smaller, lighter knives.
	/// </summary>
	private bool isTiny;
	/// <summary>
	/// Set when a Kamikaze type touches the player. completeExplosion then plays the damaging
	/// explosion instead of the visual one.
	/// </summary>
	private bool explosionDamage;
	
	/// <summary>
	/// Knockback state used by checkIfKnockedOffCliff. isBinjaHit is set by onHit,
	/// isBinjaOnPlatform follows setOnGround, and binjaPositionOnCollision holds the x position at
	/// the last hit.
	/// </summary>
	private bool isBinjaHit = false;
	private bool isBinjaMovingBack = false;
	private bool isBinjaOnPlatform = false;
	private float binjaPositionOnCollision;
	
	/// <summary>
	/// 0 means SetupBinja rolls a type at random. Any other value is used directly as the int value
	/// of a BinjaTypes member. OnSpawned resets it to 0.
	/// </summary>
	[HideInInspector]
	public int forceType;
	
	/// <summary>
	/// Gives each life a single roll at spawning a flyer, in Update.
	/// </summary>
	private bool canSpawnFlying = true;
	
	/// <summary>
	/// Damage passed to PlayerControl.onHit when a weapon bone touches the player.
	/// </summary>
	private float attackDamage;
	
	/// <summary>
	/// null or "" means no clip of that kind is current. playAnimation and onAnimEvent keep these
	/// two fields in step with what BoneAnimation is playing.
	/// </summary>
	private string currentEventAnimation;
	private string currentDefaultAnimation;
	
	/// <summary>
	/// Decides in DelayedDespawn whether the object goes back to the pool or is destroyed.
	/// </summary>
	[HideInInspector]
	public bool fromBinjaMachine = false;
	/// <summary>
	/// The one collider Awake and OnDespawned leave enabled while the enemy is inactive.
	/// </summary>
	private Collider behaviorTrigger;
	
	/// <summary>
	/// Knives still in hand. SpawnKnife decrements it, and reaching 0 turns a Knifer into a
	/// Standard enemy.
	/// </summary>
	public int knifeCount = 2;
	public bool isThrowing = false;
	/// <summary>
	/// After a throw these hold the spawned knife transforms. EnableKnife1 and EnableKnife2 switch
	/// on their colliders.
	/// </summary>
	public Transform knifeOne, knifeTwo;
	
	/// <summary>
	/// Counts how many hits in a row have made a HeavyAggro flinch. It flinches on at most 3 until
	/// a Heavy Slash clip finishes, which resets the count.
	/// </summary>
	private int interuptedAttacks;
	
	/// <summary>
	/// Parries landed within a 0.1 s window. Each new parry restarts the window, and resetParryHits
	/// clears the count when it expires.
	/// </summary>
	private int parryHits = 0;
	
	/// <summary>
	/// Copied from playExplodeSequence's argument so completeExplosion knows whether to spawn body
	/// parts.
	/// </summary>
	private bool partsFromExploion = false;
	
	
	public virtual void  Awake()
	{
		// Main fills the animation tables before anything can call playAnimation.
		Main();
		gameSceneControl = (GameSceneController) GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController));
		effectsControl = (EffectsManagerControl) GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
		
		// Gravity stays off until startBehaviors finishes setup, so an inactive enemy does not
		// fall.
		rigidbody.useGravity = false;
		
		playerControl = (PlayerControl) FindObjectOfType(typeof(PlayerControl));
		playerType = playerControl.selectedCharacter;

		// GetComponentsInChildren includes this object's own collider, so everything except the
		// behavior trigger is switched off until startBehaviors enables it again.
		foreach(Collider col in GetComponentsInChildren(typeof(Collider)))
		{
			if(col.gameObject.name != "BehaviorTrigger Collider")
				col.enabled = false;
			else behaviorTrigger = col;
		}
		
		audio.mute = true;
	}
	
	public virtual void  Start()
	{
		// On level 4 every enemy of the scene becomes an attack bomber.
		isAttackBomber = gameSceneControl.currentLevel ==4;
	}
	
	public virtual void  Update()
	{
		// Does nothing until behaviors start and nothing after death. Types missing from the
		// switch below never walk and act only through scheduled or event calls.
		if(!behaviorsTriggered || dead) return;
		
		Vector3 position = transform.position;
		
		switch(binjaType) {
		case BinjaTypes.AlwaysAggro:
		case BinjaTypes.Aggro:
		case BinjaTypes.AggroBomber:
		case BinjaTypes.StandardBomber:
		case BinjaTypes.KatanaRunAndJump:
		case BinjaTypes.KatanaRunAndSlash:
		case BinjaTypes.Kamikaze:
		case BinjaTypes.KamikazeJumper:
		case BinjaTypes.HeavyAggro:
		case BinjaTypes.WindmillBomber:
		case BinjaTypes.JumpingAttackBomber:
		case BinjaTypes.SomersaultBomber: if(running) this.move(position); break;
		}
		checkIfKnockedOffCliff(position);
		
		// Once the enemy is more than 5 units left of the player, it makes one 1-in-5 roll
		// (Random.Range(0,5) gives 0 to 4) to spawn a flyer. The flag is cleared whatever the
		// roll.
		if(canSpawnFlying){
			if(position.x+5 < playerControl.transform.position.x) {
				canSpawnFlying=false;
		
				if(Random.Range(0,5) == 0)
					gameSceneControl.SpawnFlyer();
			}
		}
	}
	
	/// <summary>
	/// A hit enemy that falls below y = 8.8 is treated as knocked off and explodes without leaving
	/// parts. The achievement counts only when it was pushed back (away from the player from where
	/// the hit landed) and was not standing on a platform.
	/// </summary>
	public virtual void  checkIfKnockedOffCliff( Vector3  position)
	{
		if (isBinjaHit && position.y < 8.8f)
		{
			playExplodeSequence(false);
			// The product is positive when the enemy has moved further in the direction that
			// points from the player to the hit position. Example: player at x=0, hit at x=2, now
			// at x=5 gives (5-2)*(2-0)=6, so it counts as moving back.
			if((transform.position.x-binjaPositionOnCollision)*(binjaPositionOnCollision-playerControl.transform.position.x) > 0)
				isBinjaMovingBack = true;
		
			if (isBinjaMovingBack && !isBinjaOnPlatform)
				if (transform.position.y < 8.8f)
					Achievements.increment("knock_binja_off_cliff", 1);
		}
	}
	
	/// <summary>
	/// With no event clip, the enemy may move only while its default loop is a locomotion clip, so
	/// Idle stands still. During jumps, air attacks and the katana landing it keeps drifting
	/// forward.
	/// </summary>
	public virtual
	bool  testCanRun()
	{
		if(currentEventAnimation == null || currentEventAnimation == "")
			return currentDefaultAnimation == "Walk Cycle" || currentDefaultAnimation == "Hover" || currentDefaultAnimation == "Windmill" || currentDefaultAnimation == "Katana Hover" || currentDefaultAnimation == "Katana Run" || currentDefaultAnimation == "Heavy Run";
		return currentEventAnimation == "Jump" || currentEventAnimation == "Air Punch" || currentEventAnimation == "Air Slash" || currentEventAnimation == "Katana Jump" || currentEventAnimation == "Katana Land";
	}
	
	public virtual
	void  move(Vector3  position)
	{
		if(dead) return;
		
		// Moves 3 units per second toward negative x, whatever the frame rate. Walking under its
		// own power while on a platform cancels any knockback credit.
		if(testCanRun()) {			
			if(isBinjaOnPlatform)
				isBinjaMovingBack = false;
			transform.position = position + Vector3.left * Time.deltaTime * 3;
		}
	}
	
	
	private bool  isAttackAnimPlaying()
	{
		// Matches by substring, so "1 2 Punch", "Air Punch", every "Slash" clip, "Somersault ATK",
		// "Jump ATK" and both knife tosses count as attacks.
		return currentEventAnimation != null && (currentEventAnimation.Contains("Punch") || currentEventAnimation.Contains("Slash") || currentEventAnimation.Contains("ATK") || currentEventAnimation.Contains("Toss"));
	}
	
	private void  playAnimation(string name)
	{
		// Returns early before setup, while no body exists.
		if(!binjaBody) return;
		
		// Every damage clip with "High" in its name counts toward the head-punch achievements, and
		// every one with "Mid" counts toward the stomach ones, whichever variant the type uses.
		if (name.Contains("High"))
		{
			Achievements.increment("punch_500_binjas_in_head", 1);
			Achievements.increment("punch_100_binjas_in_head", 1);
		}
		else if (name.Contains("Mid"))
		{
			Achievements.increment("punch_500_binjas_in_stomach", 1);
			Achievements.increment("punch_100_binjas_in_stomach", 1);
		}
		
		// A default clip starts at once only when no event clip is playing. Otherwise only its
		// name is stored, and onAnimEvent plays it when the event clip ends.
		if(defaultAnimations.ContainsKey(name)) {
			if(currentEventAnimation == null || currentEventAnimation == "") {
				if(currentDefaultAnimation != null && currentDefaultAnimation != "")
					binjaBoneAnimation.Stop(currentDefaultAnimation);
				CancelInvoke("PlaySwipeSound");
				attacking = false;
				binjaBoneAnimation.Play(name);
			}
			currentDefaultAnimation = name;
		}
		else if (currentEventAnimation == null || currentEventAnimation == "" || eventAnimationPriority[currentEventAnimation] < eventAnimationPriority[name])
		{
			if(currentEventAnimation != null && currentEventAnimation != "")
			{
				// When the clip being replaced is an attack, its pending PlaySwipeSound and the
				// attacking flag are left as they are. Otherwise both are cleared.
				if(!isAttackAnimPlaying()) {
					CancelInvoke("PlaySwipeSound");
					attacking = false;
				}
				
				binjaBoneAnimation.Stop(currentEventAnimation);
			}
			currentEventAnimation = name;
			binjaBoneAnimation.GetBoneTransform("Full Body").rotation = new Quaternion(0,0,0,0);
			binjaBoneAnimation.Play(name);
		}
	}
	
	/// <summary>
	/// Registered as the user trigger delegate of the body. Any user trigger in the running clip
	/// ends the event clip, clears attacking and resumes the stored default loop.
	/// </summary>
	private void  onAnimEvent(UserTriggerEvent trigger)
	{
		attacking = false;
		if(currentEventAnimation != null && currentEventAnimation != "")
		{
			// A finished Heavy Slash lets a HeavyAggro flinch 3 more times.
			if(currentEventAnimation=="Heavy Slash")
				interuptedAttacks=0;
			binjaBoneAnimation.Stop(currentEventAnimation);
			currentEventAnimation = null;
			if(currentDefaultAnimation != null && currentDefaultAnimation != "")
				binjaBoneAnimation.Play(currentDefaultAnimation);
		}
	}
	
	/// <summary>
	/// Registered as the collider trigger delegate of the body. Only stay-triggers against the
	/// Player tag count, and only weapon, full-body, shoulder and arm bones deal damage, so leg
	/// contact does not.
	/// </summary>
	public virtual
	void  onWeaponCollide(ColliderTriggerEvent collisionEvent)
	{
		if(dead) return;
		
		string bone = collisionEvent.boneName;
		if (collisionEvent.triggerType == ColliderTriggerEvent.TRIGGER_TYPE.ON_TRIGGER_STAY && collisionEvent.otherCollider.CompareTag("Player"))
		{
			if(Time.time - lastAttacked <= 0.2f)
				return;

			if (bone == "Weapon" || bone == "Full Body" || bone.Contains("Shoulder") || bone.Contains("Arm"))
			{
				lastAttacked = Time.time;
				((PlayerControl) collisionEvent.otherCollider.gameObject.GetComponent(typeof(PlayerControl))).onHit(attackDamage);
				// A parrying player gets the impact without its visual effect. Damage is still
				// passed to onHit in both cases.
				if(((PlayerControl) collisionEvent.otherCollider.gameObject.GetComponent(typeof(PlayerControl))).isParrying)
					effectsControl.playImpactNoEffect(collisionEvent.otherColliderClosestPointToBone,true);
				else effectsControl.playImpact(collisionEvent.otherColliderClosestPointToBone,true);
			}
		}
	}
	
	
	/// <summary>
	/// Spawns the bar once per life, resets its fill and parents it to this object. The height
	/// offset is +2 for bombers, +1.85 for tiny enemies (with the bar doubled), +1.2 for HeavyAggro
	/// and +1.5 for the rest, all in local space, so they scale with the enemy.
	/// </summary>
	public virtual void  showHealthBar()
	{
		if(!healthBar)
		{
			healthBar = PoolManager.Pools["BinjaBodies"].Spawn(healthBarPrefab);
			((UISprite) healthBar.Find("LifeFG").GetComponent(typeof(UISprite))).fillAmount = 1;
			healthBar.parent = transform;
			healthBar.localPosition = new Vector3(0,0,0);
			healthBar.localScale = new Vector3(0.007f,0.007f,1);
			if(isAttackBomber)
			{
				float size = 2;
				healthBar.localPosition = new Vector3(healthBar.localPosition.x,healthBar.localPosition.y + size,healthBar.localPosition.z);
			}
			else if(isTiny)
			{
				healthBar.localScale *= 2;
				float size = 1.85f;
				healthBar.localPosition = new Vector3(healthBar.localPosition.x,healthBar.localPosition.y + size,healthBar.localPosition.z);
			}
			else if(binjaType == BinjaTypes.HeavyAggro)
			{
				float size = 1.2f;
				healthBar.localPosition = new Vector3(healthBar.localPosition.x,healthBar.localPosition.y + size,healthBar.localPosition.z);
			}
			else
			{
				float size = 1.5f;
				healthBar.localPosition = new Vector3(healthBar.localPosition.x,healthBar.localPosition.y + size,healthBar.localPosition.z);
			}
		}
	}
	
	public virtual void  startBehaviors()
	{
		// Re-entry guard. Callers that want the routine scheduled again clear behaviorsTriggered
		// first, as onHit, resumeBinja and setCollidingFront do.
		if(behaviorsTriggered) return;
		
		behaviorsTriggered = true;
		collider.enabled = true;
		
		if(!spawned)
		{
			// With enemies switched off in the scene, the object is destroyed instead of being set
			// up. behaviorsTriggered is already true at this point.
			if(!gameSceneControl.binjasActive) {
				Object.Destroy(this.gameObject);
				return;
			}
			
			foreach(Collider col in GetComponentsInChildren(typeof(Collider)))
				col.enabled = true;
			
			// Setup must run before showHealthBar and the BoneAnimation lookup. It chooses isTiny
			// and the type used for the bar offset, and it creates binjaBody.
			if(isAttackBomber)
				SetupAttackBomber();
			else SetupBinja();
			showHealthBar();
			
			binjaBoneAnimation = (BoneAnimation) binjaBody.GetComponent(typeof(BoneAnimation));
			
			binjaBoneAnimation.RegisterColliderTriggerDelegate(onWeaponCollide);
			binjaBoneAnimation.RegisterUserTriggerDelegate(onAnimEvent);
			binjaBody.parent = transform;
			binjaBody.transform.localPosition = new Vector3(0,0,0);
			binjaBody.localScale = Vector3.one;
			spawned = true;
			rigidbody.useGravity = true;
			// Read after the multiplier and tiny halving, so a fresh bar fills completely.
			originalHealth = (int) health;
		}
		
		// InvokeRepeating takes a first delay and then a period. Example: Standard punches at 0.5
		// s and then every 1.5 s. Dumb, KatanaDefensive and Knifer only react to events, and
		// HeavyAggro and Kamikaze only walk.
		switch(binjaType)
		{
		case BinjaTypes.Dumb: playAnimation("Idle"); break;
		case BinjaTypes.Standard: 
		case BinjaTypes.StandardBomber: playAnimation("Idle"); InvokeRepeating("punch",0.5f,1.5f); break;
		case BinjaTypes.Jumper: playAnimation("Idle"); InvokeRepeating("jumpAndPunch",0.2f,1.7f); break;
		case BinjaTypes.Aggro: playAnimation("Idle"); InvokeRepeating("runAndPunch",1.1f,1.5f); break;
		case BinjaTypes.AggroBomber: playAnimation("Walk Cycle");InvokeRepeating("runAndPunch",2,2);break;
		case BinjaTypes.AlwaysAggro: 
		case BinjaTypes.WindmillBomber: playAnimation("Windmill");audio.PlayOneShot(effectsControl.windmillSound);  break;
		case BinjaTypes.Katana: playAnimation("Katana Idle"); InvokeRepeating("slash",1.5f,1.5f); break;
		case BinjaTypes.KatanaJumper: playAnimation("Katana Idle"); InvokeRepeating("jumpAndSlash",1.5f,1.5f); break;
		case BinjaTypes.KatanaRunAndSlash: playAnimation("Katana Idle"); InvokeRepeating("runAndSlash",1.5f,1.5f); break;
		case BinjaTypes.KatanaDefensive: playAnimation("Katana Idle"); break;
		case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Idle"); InvokeRepeating("jumpAndSlash",1.5f,2.2f); break;
			
		case BinjaTypes.HeavyAggro: playAnimation("Heavy Run"); break;
		case BinjaTypes.Kamikaze: playAnimation("Walk Cycle");break;
		case BinjaTypes.KamikazeJumper: playAnimation("Walk Cycle");InvokeRepeating("jump",0.2f,2.7f); break;
		case BinjaTypes.Knifer: playAnimation("Knifer Idle"); break;
		case BinjaTypes.SomersaultBomber: playAnimation("Walk Cycle"); InvokeRepeating("SomersaultBomberAttack",0.5f,2f); break;
		case BinjaTypes.JumpingAttackBomber: playAnimation("Walk Cycle"); InvokeRepeating("JumpingBomberAttack",0.5f,2f); break;
		}
	}
	
	private void  SetupBinja()
	{
		int type = 0;
		if(forceType == 0) {
			// chance is 0 to 9, so each threshold step is a tenth. Example, level 1 phase 1: 0–2
			// Dumb (30%), 3–5 Standard (30%), 6–7 Jumper (20%), 8–9 Aggro (20%).
			int chance = Random.Range(0,10);
			
			if(gameSceneControl.currentLevel == 1) {
				if(gameSceneControl.currentBinjaPhase == 1) {
					if(chance < 3) type = (int) BinjaTypes.Dumb;
					else if(chance < 6) type = (int) BinjaTypes.Standard;
					else if(chance < 8) type = (int) BinjaTypes.Jumper;
					else type = (int)BinjaTypes.Aggro;
				}
				if(gameSceneControl.currentBinjaPhase == 2) {
					if(chance < 1) type = (int) BinjaTypes.Standard;
					else if(chance < 2) type = (int) BinjaTypes.Aggro;
					else if(chance < 3) type = (int) BinjaTypes.AlwaysAggro;
					else if(chance < 5) type = (int) BinjaTypes.Katana;
					else if(chance < 7) type = (int) BinjaTypes.KatanaRunAndJump;
					else type = (int) BinjaTypes.KatanaRunAndSlash;
				}
			}
			else if(gameSceneControl.currentLevel == 2) {
				if(gameSceneControl.currentBinjaPhase == 1)	{
					if(chance < 1) type = (int) BinjaTypes.Standard;
					else if(chance < 2) type = (int) BinjaTypes.Aggro;
					else if(chance < 4) type = (int) BinjaTypes.AlwaysAggro;
					else if(chance < 5) type = (int) BinjaTypes.KatanaJumper;
					else if(chance < 6) type = (int) BinjaTypes.KatanaDefensive;
					else if(chance < 8) type = (int) BinjaTypes.KatanaRunAndSlash;
					else type = (int) BinjaTypes.HeavyAggro;
				}
				if(gameSceneControl.currentBinjaPhase == 2) {
					if(chance < 2) type = (int) BinjaTypes.AlwaysAggro;
					else if(chance < 3) type = (int) BinjaTypes.KatanaJumper;
					else if(chance < 5) type = (int) BinjaTypes.KatanaDefensive;
					else if(chance < 6) type = (int) BinjaTypes.KatanaRunAndSlash;
					else if(chance < 8) type = (int) BinjaTypes.HeavyAggro;
					else type = (int) BinjaTypes.Kamikaze;
				}
			}
			else if (gameSceneControl.currentLevel == 3) {
				if(gameSceneControl.currentBinjaPhase == 1) {
					if(chance < 2) type = (int) BinjaTypes.AlwaysAggro;
					else if(chance < 3) type = (int) BinjaTypes.KatanaJumper;				
					else if(chance < 4) type = (int) BinjaTypes.KatanaDefensive;				
					else if(chance < 5) type = (int) BinjaTypes.KatanaRunAndSlash;
					else if(chance < 6) type = (int) BinjaTypes.HeavyAggro;
					else if(chance < 8) type = (int) BinjaTypes.Kamikaze;
					else type = (int) BinjaTypes.Knifer;
				}
				if(gameSceneControl.currentBinjaPhase == 2) {
					if(chance < 1) type = (int) BinjaTypes.AlwaysAggro;
					else if(chance < 2) type = (int) BinjaTypes.KatanaJumper;
					else if(chance < 3) type = (int) BinjaTypes.KatanaDefensive;
					else if(chance < 4) type = (int) BinjaTypes.KatanaRunAndSlash;
					else if(chance < 6) type = (int) BinjaTypes.HeavyAggro;
					else if(chance < 7) type = (int) BinjaTypes.Kamikaze;
					else if(chance < 8) type = (int) BinjaTypes.KamikazeJumper;
					else type = (int) BinjaTypes.Knifer;
				}
			}
			
			// A big phase replaces the roll above. Level 1 takes a 50/50 pick, and levels 2 and 3
			// take a fixed type.
			if(gameSceneControl.bigPhase) {
						if(gameSceneControl.currentLevel == 1)		type = Random.Range(0,2) == 0?(int)BinjaTypes.Aggro:(int)BinjaTypes.KatanaRunAndJump;
						else if(gameSceneControl.currentLevel == 2) type = (int)BinjaTypes.HeavyAggro;
						else if(gameSceneControl.currentLevel == 3) type = (int)BinjaTypes.AlwaysAggro;
			}	
		}
		else type = forceType;

// Base health per type, before the multiplier and tiny halving.
switch(type)
		{
			case (int)BinjaTypes.Dumb: binjaType = BinjaTypes.Dumb; health = 10; break;
			case (int)BinjaTypes.Standard: binjaType = BinjaTypes.Standard; health = 10; break;
			case (int)BinjaTypes.Jumper: binjaType = BinjaTypes.Jumper;health = 30; break;
			case (int)BinjaTypes.Aggro: binjaType = BinjaTypes.Aggro;health = 30; break;
			case (int)BinjaTypes.Katana: binjaType = BinjaTypes.Katana;health = 40; break;
			case (int)BinjaTypes.KatanaDefensive: binjaType = BinjaTypes.KatanaDefensive;health = 40; break;
			case (int)BinjaTypes.KatanaRunAndSlash: binjaType = BinjaTypes.KatanaRunAndSlash;health = 40; break;
			case (int)BinjaTypes.HeavyAggro: binjaType = BinjaTypes.HeavyAggro;health = 80;  break;
			case (int)BinjaTypes.KatanaRunAndJump: binjaType = BinjaTypes.KatanaRunAndJump;health = 40; break;
			case (int)BinjaTypes.AlwaysAggro: binjaType = BinjaTypes.AlwaysAggro;health = 40; break;
			case (int)BinjaTypes.Kamikaze: binjaType = BinjaTypes.Kamikaze;health = 10; break;
			case (int)BinjaTypes.KamikazeJumper: binjaType = BinjaTypes.KamikazeJumper;health = 30; break;
			case (int)BinjaTypes.Knifer: binjaType = BinjaTypes.Knifer;health = 30; break;
			case (int)BinjaTypes.KatanaJumper: binjaType = BinjaTypes.KatanaJumper;health = 40; break;
		}
		// Kamikaze types deal no weapon damage. They hurt the player through the damaging
		// explosion in completeExplosion.
		switch(binjaType)
		{	
			case BinjaTypes.Dumb: attackDamage = 1; break;
			case BinjaTypes.Standard: attackDamage = 1; break;
			case BinjaTypes.Jumper: attackDamage = 1; break;
			case BinjaTypes.Aggro: attackDamage = 1; break;
			case BinjaTypes.Katana: attackDamage = 2; break;
			case BinjaTypes.KatanaDefensive: attackDamage = 2; break;
			case BinjaTypes.KatanaRunAndSlash: attackDamage = 2; break;
				case BinjaTypes.HeavyAggro: attackDamage = 4; break;
			case BinjaTypes.KatanaRunAndJump: attackDamage = 2; break;
			case BinjaTypes.AlwaysAggro: attackDamage = 1.5f; break;
			case BinjaTypes.Kamikaze: attackDamage = 0; break;
			case BinjaTypes.KamikazeJumper: attackDamage = 0; break;
			case BinjaTypes.Knifer: attackDamage = 1; break;
			case BinjaTypes.KatanaJumper: attackDamage = 2; break;
		}
		
		// Example: a Katana with 40 health and a multiplier of 1.5 gets 60, or 30 if it is then
		// made tiny.
		health *= gameSceneControl.hpMultiplier;
		
		string color = null;
		bool changeLeftArm = true;
		bool changeRightArm = true;
		
		// Two chances in three, since Range(0,3) gives 0 to 2.
		bool canBeDecapitated = Random.Range(0,3) != 0;
		
		switch(binjaType)
		{
			case BinjaTypes.Dumb:
			case BinjaTypes.Standard:
			case BinjaTypes.Jumper:
			case BinjaTypes.Aggro:
				color = "Blue";
				// One blue enemy in three keeps one arm unchanged, left or right with equal odds.
				if(Random.Range(0,3)==1) {
					if(Random.Range(0,2)==0)
						changeLeftArm = false;
					else changeRightArm = false;
				}
				break;
			case BinjaTypes.Katana:
			case BinjaTypes.KatanaJumper:
			case BinjaTypes.KatanaDefensive:
			case BinjaTypes.KatanaRunAndSlash:
			case BinjaTypes.KatanaRunAndJump:
				if(gameSceneControl.currentLevel == 1) color = "Red";
				else if(gameSceneControl.currentLevel == 2) color = "Green";
				else
					color = "Camo";
				break;
			case BinjaTypes.AlwaysAggro:
				color = "Orange";
				break;
			case BinjaTypes.HeavyAggro:
				if(gameSceneControl.currentLevel == 2) color = "Green";
				else color = "Camo";
				break;
			case BinjaTypes.Knifer:
			color = "Blue";
				break;
			case BinjaTypes.Kamikaze:
			case BinjaTypes.KamikazeJumper:
				if(gameSceneControl.currentLevel == 2) color = "Green";
				else color = "Camo";
				changeLeftArm = changeRightArm = false;
				break;
		}
		// The color chosen above selects the pooled body prefab by name. The body's own control is
		// initialized before its bones are configured.
		binjaBody = PoolManager.Pools["BinjaBodies"].Spawn(PoolManager.Pools["BinjaBodies"].prefabs[("BinjaBody"+color+"NoClips")]);
		((binjaBodyControl)binjaBody.GetComponent(typeof(binjaBodyControl))).Init();
		((binjaBodyControl)binjaBody.GetComponent(typeof(binjaBodyControl))).SetBones(canBeDecapitated,changeLeftArm,changeRightArm);
			
			
		// Big-phase enemies are enlarged and heavier and are never tiny. Otherwise one in three
		// becomes tiny, with a smaller collider to match its 0.7 scale.
		if(gameSceneControl.bigPhase) {
			if(binjaType==BinjaTypes.HeavyAggro)
				transform.localScale = new Vector3(1.7f,1.7f,1.7f);
			else transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			rigidbody.mass = 0.25f;
			isTiny = false;
		}
		else if(Random.Range(0,3) == 0) {
			isTiny = true;
			health /= 2;
			attackDamage /=2;
			transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			rigidbody.mass = 0.1f;
			BoxCollider bc = (BoxCollider) this.gameObject.collider;
			bc.center = new Vector3(0,0.2f,0);
			bc.size = new Vector3(1.13f,2.14f,1.13f);
		} else {
			isTiny = false;
			if(binjaType==BinjaTypes.HeavyAggro) {
				transform.localScale = new Vector3(1.7f,1.7f,1.7f);
				rigidbody.mass = 0.25f;
			}
			else {
				transform.localScale = new Vector3(1,1,1);
				rigidbody.mass = 0.16f;
			}
		}
		
		// Widens and shifts the Knifer's approach collider ahead of it.
		if(binjaType == BinjaTypes.Knifer) {
			transform.Find("Approach Collider").localScale = new Vector3(270,7,1);
			transform.Find("Approach Collider").localPosition = new Vector3(-7,0,0);
		}
	}
	
	private void  SetupAttackBomber()
	{
		// Only an inspector value of Automatic rolls a bomber type, with 20% each. Any other
		// preset type keeps its inspector health and damage.
		if(binjaType == BinjaTypes.Automatic) {
			int type = Random.Range(0,5);
			switch(type)
			{
				case 0: binjaType = BinjaTypes.StandardBomber;attackDamage = 1; health = 40;break;
				case 1: binjaType = BinjaTypes.AggroBomber;attackDamage = 1; health = 40;break;
				case 2: binjaType = BinjaTypes.SomersaultBomber;attackDamage = 2;health = 60;break;
				case 3: binjaType = BinjaTypes.JumpingAttackBomber;attackDamage = 2;health = 80;break;
				case 4: attackDamage = 1.5f; binjaType = BinjaTypes.WindmillBomber; health = 60; break;
			}
			
			rigidbody.mass = 0.16f;
		}
		
		// Every bomber type uses the same body prefab.
		binjaBody = PoolManager.Pools["BinjaBodies"].Spawn(PoolManager.Pools["BinjaBodies"].prefabs["AttackBomberBody"]);
	}
	
	public virtual
	void  cancelAllActions()
	{
		// Cancels every action and sound timer the routines schedule, including a pending
		// startBehaviors. The explosion, despawn, layer-reset, missile and knife timers are not
		// cancelled, so a dying enemy still finishes.
		CancelInvoke("slash");
		CancelInvoke("jumpAndSlash");
		CancelInvoke("runAndPunch");
		CancelInvoke("punch");
		CancelInvoke("jumpAndPunch");
		CancelInvoke("run");	
		CancelInvoke("PlayHeavySwordSound");
		CancelInvoke("PlaySwipeSound");
		CancelInvoke("airSlash");
		CancelInvoke("applyJumpForce");
		CancelInvoke("SomersaultBomberAttack");
		CancelInvoke("JumpingBomberAttack");
		CancelInvoke("startBehaviors");
		
		CancelInvoke("runAndSlash");
		CancelInvoke("jump");
	}
	
	public virtual
	void  jumpAndPunch()
	{
		if(dead) return;
		jump();
		// The punch lands 0.25 s into the jump, while the enemy is in the air.
		Invoke("punch",0.25f);
	}
	
	public virtual void  run()
	{
		if(dead) return;
		
		// Resumes movement in Update and sets the matching loop. Knifer is not listed and keeps
		// its current clip.
		running = true;
		switch(binjaType)
		{
		case BinjaTypes.Aggro:
		case BinjaTypes.AggroBomber:
		case BinjaTypes.Dumb:
		case BinjaTypes.Jumper:
		case BinjaTypes.Kamikaze:
		case BinjaTypes.KamikazeJumper:
		case BinjaTypes.Standard:
		case BinjaTypes.StandardBomber:
		case BinjaTypes.SomersaultBomber:
		case BinjaTypes.JumpingAttackBomber: playAnimation("Walk Cycle"); break;
		case BinjaTypes.AlwaysAggro: 
		case BinjaTypes.WindmillBomber: playAnimation("Windmill"); audio.PlayOneShot(effectsControl.windmillSound); break;
		case BinjaTypes.Katana: 
		case BinjaTypes.KatanaJumper: 
		case BinjaTypes.KatanaDefensive: 
		case BinjaTypes.KatanaRunAndSlash: 
		case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Run");break ;
		case BinjaTypes.HeavyAggro: playAnimation("Heavy Run");break;
		}	
	}
	
	public virtual
	void  runAndPunch()
	{
		if(dead) return;
		
		// Stops walking, punches and walks again after 1 s. With Aggro's 1.5 s period this leaves
		// 0.5 s of movement per cycle.
		running = false;
		
		punch();
		Invoke("run",1);
	}
	
	public virtual
	void  runAndSlash()
	{
		if(dead) return;
		
		running = false;
		
		slash();
		// Walking resumes after 0.8 s, which leaves 0.7 s of each 1.5 s cycle for movement.
		Invoke("run",0.8f);
	}
	
	public virtual void  jumpAndSlash()
	{
		if(dead) return;
		
		jump();
		// The slash comes 0.55 s into the jump and running resumes at 2 s.
		Invoke("airSlash",0.55f);
		Invoke("run",2);
	}
	
	public virtual void  slash()
	{
		if(dead) return;
		
		// The swing sound methods set attacking when they fire, so the enemy blocks non-top hits
		// only from 0.33 s (0.42 s for HeavyAggro) after the slash starts.
		if(binjaType == BinjaTypes.HeavyAggro) Invoke("PlayHeavySwordSound", 0.42f);
		else Invoke("PlaySwipeSound",0.33f);
		
		switch(binjaType)
		{
		case BinjaTypes.Katana: 
		case BinjaTypes.KatanaJumper: 
		case BinjaTypes.KatanaRunAndJump: 
		case BinjaTypes.KatanaRunAndSlash: 
		case BinjaTypes.KatanaDefensive: playAnimation("Katana Slash"); break;
		case BinjaTypes.HeavyAggro: playAnimation("Heavy Slash"); break;
		}
	}
	
	public virtual void  PlayHeavySwordSound()
	{
		attacking = true;
		audio.PlayOneShot(effectsControl.heavySwordSwipe);
	}
	
	public virtual
	void  airSlash()
	{
		if(dead) return;
		
		playAnimation("Air Slash");
		Invoke("PlaySwipeSound",0.38f);
	}
	
	public virtual void  jump()
	{
		if(dead) return;
		
		// The sound plays for every type, but only the listed types jump. applyJumpForce fires
		// 0.05 s later and adds 16 to the vertical velocity.
		audio.PlayOneShot(effectsControl.binjaJumpSound);
		
		switch(binjaType)
		{
		case BinjaTypes.AggroBomber:
		case BinjaTypes.Jumper:
		case BinjaTypes.KamikazeJumper:
		case BinjaTypes.Standard:
		case BinjaTypes.Aggro: playAnimation("Jump"); Invoke("applyJumpForce",0.05f); break;
		case BinjaTypes.KatanaJumper:
		case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Jump"); Invoke("applyJumpForce",0.05f);break;
		}
	}
	
	private bool FireMissile()
	{
		// Fires only when more than 5 units to the right of the player, and then with odds of 1 in
		// 4. The missile appears 0.33 s later, offset up and back, with a leftward velocity of 7.
		if(transform.position.x > playerControl.transform.position.x+5 && Random.Range(0,4)==0) {
			playAnimation("Fire Missile");
			Invoke("SpawnMissileNow",0.33f);
			return true;
		}
		return false;
	}
	
	private void SpawnMissileNow()
	{
		effectsControl.playMissile(transform.position + new Vector3(-0.5f,0.8f,0),new Vector3(-7,0,0),Vector3.zero,new Vector3(7,7,7));	
	}
	
	protected virtual void SomersaultBomberAttack()
	{
		// Either fires a missile or uses the melee clip. Either way movement pauses and resumes
		// after 1 s.
		if(!FireMissile()) {
			playAnimation("Somersault ATK");
			Invoke("PlaySwipeSound",0.4f);
		}
		running = false;
		Invoke("run",1);
	}
	
	protected virtual
	void  JumpingBomberAttack()
	{
		if(!FireMissile()) {
			playAnimation("Jump ATK");
			Invoke("PlaySwipeSound",0.4f);
		}
		running = false;
		Invoke("run",1);
	}
	
	public virtual void  applyJumpForce()
	{
		rigidbody.velocity = new Vector3(rigidbody.velocity.x,rigidbody.velocity.y+16,rigidbody.velocity.z);
	}
	
	public virtual
	void  land()
	{
		if(dead) return;
		
		audio.PlayOneShot(effectsControl.binjaJumpSound);
		
		// Skips the landing clip when no default loop has been chosen yet.
		if(currentDefaultAnimation == null || currentDefaultAnimation == "")
			return;
		
		switch(binjaType)
		{
		case BinjaTypes.Aggro: 
		case BinjaTypes.AggroBomber:
		case BinjaTypes.Jumper: 
		case BinjaTypes.Standard: playAnimation("Land"); break;
		case BinjaTypes.KatanaJumper: 
		case BinjaTypes.KatanaRunAndSlash: 
		case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Land");break;
		case BinjaTypes.Knifer: playAnimation("Knifer Land");break;
		}
	}
	
	public virtual void  punch()
	{
		if(dead) return;
		
		// A bomber may fire a missile instead of punching, and then returns without a punch clip
		// or swing sound.
		if(isAttackBomber) {
			if(FireMissile()) return;
			Invoke("PlaySwipeSound",0.4f);
		}else Invoke("PlaySwipeSound",0.62f);
		
		switch(binjaType)
		{
		case BinjaTypes.StandardBomber:
		case BinjaTypes.AggroBomber:
		case BinjaTypes.Dumb:
		case BinjaTypes.Standard: 
		case BinjaTypes.Aggro: playAnimation("1 2 Punch"); break;
		case BinjaTypes.Jumper: playAnimation("Air Punch");break;
		}	
	}
	
	public virtual void  PlaySwipeSound()
	{
		attacking = true;
		// The extra attack sound plays only if the source is silent. The swipe index comes from
		// Range(0,Count), so any entry can be chosen, and an empty list would throw.
		if(isAttackBomber && !audio.isPlaying)
			audio.PlayOneShot(effectsControl.attackBomberAttackSound);
		audio.PlayOneShot(effectsControl.swipeSounds[Random.Range(0,effectsControl.swipeSounds.Count)]);
	}
	
	public virtual void  setOnGround( bool  status)
	{
		// Ground contact is ignored before behaviors start and after death.
		if(dead) return;
		if(!behaviorsTriggered) return;
		
		onGround = status;
		if(onGround)
		{
			land();
			// Landing marks the enemy as on a platform, which withholds the knock-off achievement
			// until it leaves the ground again.
			isBinjaOnPlatform = true;
			
			if(behaviorsTriggered) {
				switch(binjaType)
				{	
				case BinjaTypes.Aggro:
				case BinjaTypes.AggroBomber:
				case BinjaTypes.Jumper:
				case BinjaTypes.Standard:playAnimation("Idle");break;
				case BinjaTypes.KatanaJumper:playAnimation("Katana Idle");break;
				case BinjaTypes.KatanaRunAndSlash:
				case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Run");break;
				case BinjaTypes.Kamikaze:
				case BinjaTypes.KamikazeJumper: playAnimation("Walk Cycle");break;
				case BinjaTypes.Knifer: playAnimation("Knifer Idle"); break;
				}
			}
		} else {
			isBinjaOnPlatform = false;
			
			switch(binjaType)
			{	
			case BinjaTypes.Aggro:
			case BinjaTypes.AggroBomber:
			case BinjaTypes.Jumper:
			case BinjaTypes.Standard: playAnimation("Hover");break;
			case BinjaTypes.KatanaJumper:
			case BinjaTypes.KatanaRunAndSlash:
			case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Hover");break;
			case BinjaTypes.Knifer: playAnimation("Knifer Hover"); break;
			}
		}
	}
	
	
	private bool  isGettingDamaged()
	{
		// Damage and explosion clips are recognised by substring.
		if(currentEventAnimation == null)
			return false;
		
		return currentEventAnimation.Contains("DMG") || currentEventAnimation.Contains("Explode");
	}
	
	public virtual
	void  onCollisionWithPlayer()
	{
		if(dead) return;
		// Contact is ignored while attacking, flinching or exploding. Otherwise every scheduled
		// action is cancelled and the enemy attacks at once.
		if(isAttackAnimPlaying() || isGettingDamaged())
			return;
		
		cancelAllActions();
		
		switch(binjaType)
		{	
		case BinjaTypes.AggroBomber:
		case BinjaTypes.Dumb:
		case BinjaTypes.Jumper:
		case BinjaTypes.Aggro:
		case BinjaTypes.StandardBomber:
		case BinjaTypes.Standard: playAnimation("Idle");punch();break;
		case BinjaTypes.SomersaultBomber: SomersaultBomberAttack();break;
		case BinjaTypes.JumpingAttackBomber: JumpingBomberAttack();break;
		case BinjaTypes.Katana: 
		case BinjaTypes.KatanaJumper: 
		case BinjaTypes.KatanaDefensive: 
		case BinjaTypes.KatanaRunAndSlash:
		case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Idle"); slash();break;
		case BinjaTypes.HeavyAggro: slash();break;
		case BinjaTypes.Kamikaze: 
		// Kamikaze types explode on contact with damage and without body parts.
		case BinjaTypes.KamikazeJumper: {
			explosionDamage = true;
			playExplodeSequence(false);
			break;
		}
		}
	}
	
	public virtual
	IEnumerator onPlayerAttackApproach()
	{
		if(dead) yield break;
		
		// Up to 3 dodges per life: a sharp velocity of (10,40,0), to the right and up, away from
		// the leftward walk, is held for 0.15 s and then zeroed, and a slash follows 0.5 s later.
		if( binjaType==BinjaTypes.KatanaDefensive && defensiveBinjaBackupCount >0) {
			defensiveBinjaBackupCount--;
			cancelAllActions();		
			rigidbody.velocity = new Vector3(10,40,0);
			playAnimation("Katana Jump");
			yield return new WaitForSeconds(0.15f);
			rigidbody.velocity = new Vector3(0,0,0);
			Invoke("slash",0.5f);
		}
	}
	
	/// <summary>
	/// Called through Invoke by the name SpawnKnife builds, 0.1 s after the knife spawns.
	/// </summary>
	public virtual
	void EnableKnife1() {
		((Collider) knifeOne.GetComponent(typeof(Collider))).enabled =true;
	}
	
	public virtual
	void EnableKnife2() {
		((Collider) knifeTwo.GetComponent(typeof(Collider))).enabled =true;
	}
	
	public virtual
	void  onPlayerApproach()
	{
		if(dead) return;
		
		// Only a Knifer that has knives and is not already throwing reacts. With equal odds it
		// jumps and tosses downward, or tosses straight from the ground.
		if( binjaType==BinjaTypes.Knifer && knifeCount >0 && !isThrowing ) {
			isThrowing = true;
			if(Random.Range(0,2)==0) {
				applyJumpForce();
				StartCoroutine(ThrowKnives("Knifer Air Toss",new Vector3(-8,-2,0)));
			} else StartCoroutine(ThrowKnives("Knifer Toss",new Vector3(-10,0,0)));
		}
	}

	
	/// <summary>
	/// Once out of knives the enemy becomes a Standard type and punches every 1.5 s.
	/// </summary>
	public virtual void MakeStandardBinjaIfNotKnifes()
	{
		if(knifeCount<1) {
			binjaType = BinjaTypes.Standard;
			playAnimation("Idle");
			InvokeRepeating("punch",0.2f,1.5f);
		}
	}
	
	public virtual
	IEnumerator ThrowKnives ( string animation , Vector3 velocity  ) {
		bool throwLast = new bool();
		
		playAnimation(animation);
		// Example with two knives: knife 2 goes at 0.71 s. A coin flip then either throws knife 1
		// 0.17 s later, converting the enemy, or retries onPlayerApproach after 1.5 s, where the
		// single remaining knife is thrown as the last one.
		yield return new WaitForSeconds(0.71f);
		// A death during a wait ends the coroutine with isThrowing still true. OnSpawned clears
		// it.
		if(dead) yield break;
		if(knifeCount>1) {
			PlaySwipeSound();
			knifeTwo = SpawnKnife(2,velocity);
		} else throwLast = true;
		
		if(throwLast || Random.Range(0,2) == 0 ) {
			yield return new WaitForSeconds(0.17f);
			if(dead) yield break;
			PlaySwipeSound();
			knifeOne = SpawnKnife(1,velocity);	
			MakeStandardBinjaIfNotKnifes();
		} else Invoke("onPlayerApproach",1.5f);
		
		isThrowing = false;
	}
	
	public virtual
	Transform SpawnKnife(int knifeNum, Vector3 velocity)
	{
		// The knife starts at the held weapon sprite, which is then hidden. Tiny enemies throw
		// half-size, lighter knives, and the collider waits 0.1 s before it is enabled.
		Transform knife = PoolManager.Pools["Effects"].Spawn(PoolManager.Pools["Effects"].prefabs["BinjaKnife"]);
		float size = isTiny? 0.5f: 1;
		knife.localScale = new Vector3(size,size,size);
		
		knife.position = binjaBoneAnimation.GetSpriteTransform ("Throw Weapon "+knifeNum).position;
		knife.localRotation = new Quaternion(0,0,0,0);
		knife.rigidbody.velocity = velocity;
		knife.rigidbody.mass = isTiny?0.0004f:0.001f;
		((BoneAnimation)knife.GetComponent(typeof(BoneAnimation))).Play("Knife Spin");
		binjaBoneAnimation.HideBone("Throw Weapon "+knifeNum, true);
		
		Invoke("EnableKnife"+knifeNum,0.1f);
		
		--knifeCount;
		return knife;
	}
	
	public virtual void  stopBinja()
	{
		// Has no effect before the one-time setup.
		if(spawned) {
			cancelAllActions();
			collidingFront = true;
			running = false;
		}
	}
	
	public virtual void  resumeBinja()
	{
		if(spawned) {
			collidingFront = false;
			running = true;
			// Clearing the guard lets startBehaviors reschedule the routine. spawned is true, so
			// setup is not repeated.
			behaviorsTriggered = false;
			startBehaviors();	
		}
	}
	
	public virtual void  setCollidingFront( bool  state)
	{
		collidingFront = state;
		// Drops any delayed restart left by onHit. true halts and attacks, false restarts the
		// routine.
		CancelInvoke("startBehaviors");
		if(state) {
			behaviorsTriggered = false;
			onCollisionWithPlayer();
		} else startBehaviors();
	}
	
	public virtual void  setIdle()
	{
		switch(binjaType)
		{	
		case BinjaTypes.Aggro:
		case BinjaTypes.AggroBomber:
		case BinjaTypes.AlwaysAggro:
		case BinjaTypes.Dumb:
		case BinjaTypes.Jumper:
		case BinjaTypes.StandardBomber:
		case BinjaTypes.Standard: 
		case BinjaTypes.WindmillBomber:
		case BinjaTypes.SomersaultBomber:
		case BinjaTypes.JumpingAttackBomber: playAnimation("Idle"); break;
			
		case BinjaTypes.Katana: 
		case BinjaTypes.KatanaJumper: 
		case BinjaTypes.KatanaDefensive:
		case BinjaTypes.KatanaRunAndSlash:
		case BinjaTypes.KatanaRunAndJump: playAnimation("Katana Idle");break;
		// HeavyAggro has no idle clip and keeps its run loop.
		case BinjaTypes.HeavyAggro: playAnimation("Heavy Run");break;
		}
	}
	
	public virtual void  onHit(string section)
	{
		onHit(section,0,false);
	}
	
	public virtual bool  isVulnerable(string section)
	{
		// Only an attack in progress blocks hits, and a hit on "top" lands even then. Example:
		// attacking with section "body" is blocked.
		return !(section!="top" && attacking);
	}
	
	public virtual
	void  onHit(string section, float fixedDamage, bool overridingHit)
	{
		if(dead) return;
		
		// Knockback state and the first push are recorded before the vulnerability check, so
		// blocked hits still push. The direction points away from the player, and its length is
		// capped at 1 by MoveTowards, so the force is 25.7 or less.
		isBinjaHit = true;
		binjaPositionOnCollision = transform.position.x;
		rigidbody.AddForce ((transform.position-Vector3.MoveTowards(transform.position, playerControl.transform.position, 1))*25.7f);
		if(!overridingHit && !isVulnerable(section)) return;
		
		if(!overridingHit) {
			switch(binjaType)
			{	
			case BinjaTypes.Katana:
			case BinjaTypes.KatanaJumper:
			case BinjaTypes.KatanaRunAndJump:
			case BinjaTypes.KatanaRunAndSlash:
			// A hit katana type is stunned and becomes a KatanaRunAndSlash for the rest of its
			// life.
			case BinjaTypes.KatanaDefensive:binjaType = BinjaTypes.KatanaRunAndSlash; 
				audio.PlayOneShot(effectsControl.binjaStunSound);
				playAnimation("Katana Stun");
				break;
			}
		}
		
		// Damage precedence: a nonzero fixed amount, then the player's special damage, then its
		// normal attack damage. Normal hits get a second push.
		if(fixedDamage != 0)
			health = health-fixedDamage;
		else if(overridingHit) health = playerControl.SpecialDamage(health);
		else {
			health = health-playerControl.attackDamage;
			rigidbody.AddForce ((transform.position-Vector3.MoveTowards(transform.position, playerControl.transform.position, 1))*25.7f);
		}
		
		switch(binjaType)
		{	
		case BinjaTypes.Dumb: 
		case BinjaTypes.Standard: 
		// Passive types turn Aggro after their first hit.
		case BinjaTypes.Jumper: binjaType = BinjaTypes.Aggro;
			if(section == "top") playAnimation("DMG High");
			else playAnimation("DMG Mid");
			break;
		case BinjaTypes.Aggro:
		case BinjaTypes.AlwaysAggro: if(section == "top") playAnimation("DMG High");
			else playAnimation("DMG Mid");
			break;
			
		case BinjaTypes.Katana: 
		case BinjaTypes.KatanaJumper: 
		case BinjaTypes.KatanaRunAndJump: 
		case BinjaTypes.KatanaRunAndSlash: 
		case BinjaTypes.KatanaDefensive: 
			if(section == "top") playAnimation("Katana DMG High");
			else playAnimation("Katana DMG Mid");
			break;
		case BinjaTypes.HeavyAggro: 
			if(interuptedAttacks < 3)
			{
				interuptedAttacks ++;
				playAnimation("Heavy DMG");
			}
			break;
		case BinjaTypes.Knifer: if(section == "top") playAnimation("Knifer DMG High");
			else playAnimation("Knifer DMG Mid");
			break;
		}
		
		// Bombers play the basic damage clips, and the three listed types turn AggroBomber.
		if(isAttackBomber) {
			
			switch (binjaType) {
					case BinjaTypes.StandardBomber:
					case BinjaTypes.SomersaultBomber:
					case BinjaTypes.JumpingAttackBomber: binjaType = BinjaTypes.AggroBomber; break;
			}
			
			if(section == "top") playAnimation("DMG High");
			else playAnimation("DMG Mid");
		}
		
		((UISprite) healthBar.Find("LifeFG").GetComponent(typeof(UISprite))).fillAmount = health/originalHealth;
		cancelAllActions();
		
		// A kill from a normal hit moves the object to layer 23 and adds 2 to the player's special
		// meter.
		if(health <=0) {
			gameObject.layer = 23;
			playExplodeSequence(true);	
			
			if(!overridingHit)
				playerControl.SpecialMeter = playerControl.SpecialMeter + 2;
		}
		else if(binjaType != BinjaTypes.HeavyAggro) {
			setIdle();
			
			behaviorsTriggered = false;
			Invoke("startBehaviors",0.1f);
		}
	}
	
	public virtual void ResetLayer()
	{
		gameObject.layer = 9;
	}
	
	public virtual void  onSpecialHit(Vector3  playerPos)
	{
		if(dead) return;
		
		// Layer 24 lasts through the special hit and goes back to 9 after 0.5 s if the enemy
		// survives. A kill leaves the layer as onHit set it.
		gameObject.layer = 24;
		onHit("body",0,true);
		if(health >0)
			Invoke("ResetLayer",0.5f);
		// Most characters push the enemy away with a force of 152. BravoMaster launches it
		// straight up, and Alpha and AntiBravoman add no extra force.
		if(playerType != PlayableCharacter.Alpha && playerType != PlayableCharacter.AntiBravoman && playerType != PlayableCharacter.BravoMaster)
			rigidbody.AddForce ((transform.position-Vector3.MoveTowards(transform.position, playerPos, 1))* 152);
		else if(playerType == PlayableCharacter.BravoMaster)
			rigidbody.AddForce(new Vector3(0,152,0));
	}

	
	public virtual
bool  onParryHit(Vector3  playerPos)
	{
		// Each parry restarts the 0.1 s reset timer, so parries less than 0.1 s apart keep
		// counting.
		parryHits++;
		CancelInvoke("resetParryHits");
		Invoke("resetParryHits",0.1f);
		
		Vector3 end = transform.position-Vector3.MoveTowards(transform.position, playerPos, 1);
		// The vertical part is lifted to 0.35 + 0.2 per parry, and the force scale is 40 divided
		// by the parry count. Example: the first parry with a unit push (1,0,0) gives y=0.55 and a
		// force of (40,22,0).
		if(end.y > -0.5f && end.y < 0.35f + parryHits*0.2f) end.y = 0.35f + parryHits*0.2f;
		rigidbody.AddForce (end* 10 * (1/(parryHits/4f)));
		return true;
	}
	
	private void resetParryHits()
	{
		parryHits = 0;
	}
	
	public virtual void  playExplodeSequence(bool parts)
	{
		// dead is set first, so Update, movement and every handler stop at once. HeavyAggro plays
		// no clip before completeExplosion runs 0.25 s later.
		dead = true;
		partsFromExploion = parts;

		switch(binjaType) {
		case BinjaTypes.Aggro:
		case BinjaTypes.AggroBomber:
		case BinjaTypes.AlwaysAggro:
		case BinjaTypes.Dumb:
		case BinjaTypes.Jumper:
		case BinjaTypes.Standard:
		case BinjaTypes.Kamikaze:
		case BinjaTypes.KamikazeJumper:
		case BinjaTypes.SomersaultBomber:
		case BinjaTypes.JumpingAttackBomber:
		case BinjaTypes.WindmillBomber:
		case BinjaTypes.StandardBomber: playAnimation("Explode");break;
		case BinjaTypes.Katana:
		case BinjaTypes.KatanaJumper:
		case BinjaTypes.KatanaRunAndSlash:
		case BinjaTypes.KatanaRunAndJump: 
		case BinjaTypes.KatanaDefensive: playAnimation("Katana Explode");break;
		case BinjaTypes.Knifer: playAnimation("Knifer Explode");break;
		case BinjaTypes.HeavyAggro: break;
		}
		
		Invoke("completeExplosion",0.25f);
	}
	
	public virtual void completeExplosion()
	{
		if(explosionDamage) {
			effectsControl.playDamageableExplosion(transform.position);
		}
		else {
			// The visual explosion and the death sound play only when the body is on screen. Body
			// parts spawn only for non-bombers killed by damage.
			if(binjaBody && binjaBody.renderer.isVisible)
				effectsControl.playExplosion(transform.position, effectsControl.binjaExplosion);
			if(!isAttackBomber && partsFromExploion) {
				Transform parts = PoolManager.Pools["Effects"].Spawn(this.explosionPrefab);
				parts.transform.position = this.transform.position;
				((BinjaPartsExplode) parts.GetComponent(typeof(BinjaPartsExplode))).SpawnParts();
			} else if(binjaBody && binjaBody.renderer.isVisible) 
				audio.PlayOneShot(effectsControl.attackBomberDeathSound);
		} 
		// Shrinks the object out of sight before it is despawned 0.1 s later.
		transform.localScale = new Vector3(0.0001f,0.0001f,0.0001f);
		Invoke("DelayedDespawn",0.1f);
	}
	
	protected virtual void DelayedDespawn()
	{
		if(this.fromBinjaMachine)
			PoolManager.Pools["BinjaBodies"].Despawn(transform);
		else {
			// A destroyed enemy still returns its pooled body and health bar through OnDespawned
			// before the object goes.
			OnDespawned();
			Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void  OnDespawned()
	{
		if(!spawned)
			return;
		
		// Stops every pending Invoke before the body and bar are handed back.
		CancelInvoke();
		binjaBoneAnimation.Stop();
		binjaBody.parent = null;
		
		if(!isAttackBomber)
		{
			// Resets the pooled body's bones, and shows a Knifer's hidden throw weapons again, so
			// the next enemy that reuses the body starts from a neutral pose.
			binjaBoneAnimation.GetBoneTransform("Arm Front").rotation = new Quaternion(0,0,0,0);
			binjaBoneAnimation.GetBoneTransform("Arm Back").rotation = new Quaternion(0,0,0,0);
			binjaBoneAnimation.GetBoneTransform("Leg Front").rotation = new Quaternion(0,0,0,0);
			binjaBoneAnimation.GetBoneTransform("Leg Back").rotation = new Quaternion(0,0,0,0);
			binjaBoneAnimation.GetBoneTransform("Full Body").rotation = new Quaternion(0,0,0,0);
			if(binjaType == BinjaTypes.Knifer) {
				binjaBoneAnimation.HideBone("Throw Weapon 1",false);
				binjaBoneAnimation.HideBone("Throw Weapon 2",false);
			}
		}
		binjaBody.parent = null;
		PoolManager.Pools["BinjaBodies"].Despawn(binjaBody);
		binjaBody = null;
		healthBar.parent = null;
		PoolManager.Pools["BinjaBodies"].Despawn(healthBar);
		healthBar = null;
		
		// Puts the colliders back in the state Awake left them.
		foreach(Collider col in GetComponentsInChildren(typeof(Collider)))
		{
			if(col != behaviorTrigger)
				col.enabled = false;
		}
	}
	
	public virtual void  OnSpawned()
	{
		// Clears per-life state. spawned is cleared, so the next startBehaviors runs the one-time
		// setup again and assigns type, health and size.
		gameObject.layer = 9;
		explosionDamage = false;
		dead = false;
		onGround = false;
		spawned = behaviorsTriggered = attacking = false;
		currentDefaultAnimation = null;
		currentEventAnimation = null;
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		canSpawnFlying = true;
		forceType = 0;
		binjaPositionOnCollision = 0;
		isBinjaHit = isBinjaMovingBack = isBinjaOnPlatform = false;
		lastAttacked = 0;
		running = true;
		defensiveBinjaBackupCount = 3;
		collidingFront = false;
		
		interuptedAttacks = 0;
		audio.mute = true;
		knifeCount = 2;
		isThrowing = false;
		knifeOne = knifeTwo = null;
	}
	
	public virtual
	void   Main (){
		// Explosions rank highest, so death overrides everything, and damage clips (18) interrupt
		// every attack except Air Punch (17). Landing clips (1) interrupt almost nothing.
		eventAnimationPriority["Katana Explode"] = 20;
		eventAnimationPriority["Knifer Explode"] = 20;
		eventAnimationPriority["Explode"] = 19;
		eventAnimationPriority["Air Punch"] = 17;
		eventAnimationPriority["Knifer Jump"] = 16;
		eventAnimationPriority["Jump"] = 16;
		eventAnimationPriority["Knifer Toss"] = 15;
		eventAnimationPriority["Knifer Air Toss"] = 15;
		eventAnimationPriority["Katana Slash"] = 15;
		eventAnimationPriority["1 2 Punch"] = 14;
		eventAnimationPriority["Somersault ATK"] = 14;
		eventAnimationPriority["Jump ATK"] = 14;
		eventAnimationPriority["Fire Missile"] = 14;
		eventAnimationPriority["Air Slash"] = 12;
		eventAnimationPriority["Heavy Slash"] = 11;
		eventAnimationPriority["Heavy DMG"] = 18;
		eventAnimationPriority["Knifer DMG High"] = 18;
		eventAnimationPriority["Knifer DMG Mid"] = 18;
		eventAnimationPriority["Katana DMG High"] = 18;
		eventAnimationPriority["Katana DMG Mid"] = 18;
		eventAnimationPriority["DMG High"] = 18;
		eventAnimationPriority["Katana Stun"] = 6;
		eventAnimationPriority["DMG Mid"] = 18;
		eventAnimationPriority["Katana Hover"] = 4;
		eventAnimationPriority["Katana Jump"] = 3;
		eventAnimationPriority["Katana Land"] = 2;
		eventAnimationPriority["Knifer Land"] = 1;
		eventAnimationPriority["Land"] = 1;
		
		defaultAnimations["Katana Idle"] = 20;
		defaultAnimations["Katana Run"] = 20;
		defaultAnimations["Heavy Run"]  = 20;
		defaultAnimations["Knifer Idle"]  = 20;
		defaultAnimations["Idle"]  = 20;
		defaultAnimations["Walk Cycle"]  = 20;
		defaultAnimations["Knifer Walk Cycle"]  = 20;
		defaultAnimations["Knifer Hover"]  = 20;
		defaultAnimations["Hover"] = 20;
		defaultAnimations["Windmill"]  = 20;
		defaultAnimations["Katana Hover"]  = 20;
	}
}
