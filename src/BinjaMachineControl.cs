/*
 * Runs a boss fight. It spawns an animated machine body under this object and keeps it a
 * horizontal offset (CustomX) ahead of the player. Missile volleys, charge attacks, binja waves
 * and distance shifts run on Invoke and InvokeRepeating timers. Hits come in through bone
 * collision delegates and OnSpecialHit, and OnHit routes them by bone name. Jaw hits drain jawHP
 * until the machine is stunned, and head screw hits damage the boss and raise hpState, which
 * shortens the timers. Start must run before EnterOnScreen and startBehaviors, because those rely
 * on the body, bones and scene references it looks up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

[System.Serializable]
public class BinjaMachineControl : MonoBehaviour
{
	public Transform binjaMachineAnimationTransform;
	private Transform binjaTransform;
	private Transform binjaMachineBody;
	private SmoothMoves.BoneAnimation boneAnim;
	private Transform jawTransform;
	private EffectsManagerControl effectsControl;
	private Transform playerTransform;

	/// <summary>
	/// Tracks the animation on the Dr Bomb layer, so playDrBombAnimation can stop it before
	/// blending the next one.
	/// </summary>
	private string currentDrBombEventAnimation = "DrBomb Idle";
	/// <summary>
	/// Filled in Start. Every name passed to playMachineAnimation, other than Idle, must be a key
	/// here, because the lookup uses the indexer. A higher number wins: Machine Stun (3) can
	/// replace Machine ATK (2), but not the other way round.
	/// </summary>
	private Dictionary<string, int> machineAnimationPriority = new Dictionary<string, int>();
	/// <summary>
	/// Null while no event animation runs. LateUpdate only offsets the jaw then, and onAnimEvent
	/// clears it.
	/// </summary>
	private string currentMachineEventAnimation;
	private readonly string currentMachineSteadyAnimation = "Idle";

	private GameSceneController gameControl;
	private bool isFollowing = false;
	/// <summary>
	/// Stays at or below 100. It is set to 100 by ReaptingAttack, refills at 20 per second while Dr
	/// Bomb works, and is cut by jaw hits. At zero or below the machine is stunned, and Recover
	/// restores it to 80.
	/// </summary>
	private float jawHP = 0;
	/// <summary>
	/// Goes from 0 to 3 as boss health drops. WeakPointHit moves it one step per hit, and later
	/// states shorten timers and stun durations.
	/// </summary>
	private int hpState = 0;
	private int knockDrBombCount = 0;
	private bool isVulnerable = false;
	private bool isClose = false;
	private bool isDrBWorking = false;
	private bool isDrBStun = false;
	private float drBWorkSoundStartedTime = 0;
	/// <summary>
	/// Start times of the last attack and missile volley. Recover uses them to resume each timer
	/// with the time it had left.
	/// </summary>
	private float lastReaptingAttackTime;
	private float reaptingAttackInterval;
	private float lastReaptingMissileTime;
	private float reaptingMissileInterval;
	/// <summary>
	/// Binjas spawned by this machine, so that Update can despawn those left far behind the player.
	/// </summary>
	private List<GameObject> binjaList = new List<GameObject>();
	/// <summary>
	/// Scales the follow speed: 3 during a charge attack, 1.3 otherwise.
	/// </summary>
	private float xSpeed = 1.3f;

	public List<AudioClip> DrBombStunnedSound;
	public List<AudioClip> DrBombRecoverSound;
	public List<AudioClip> DrBombDeathSound;
	public AudioClip DrBomberStart;
	public AudioClip DrBomberFireMissile;
	public AudioClip machineIdle;
	public AudioClip machineDMG;
	public AudioClip machineJaw;
	public AudioClip machineExplode;
	public AudioClip machineMove;
	public AudioClip machineDashATK;
	public AudioClip machineStun;
	public float timeLastJawDownSound = 0;

	[HideInInspector]
	public bool CanSpawnBinjas = true;

	private float localCustomX = 12.0f;

	/// <summary>
	/// A property so that HOTween can tween it by the name "CustomX"; FixedUpdate reads the backing
	/// field.
	/// </summary>
	public float CustomX {
		get { return localCustomX; }
		set { localCustomX = value; }
	}

	/// <summary>
	/// Colliders already damaged by the current special attack.
	/// ResetTriggerToRaycastOnSpecialAttack empties it.
	/// </summary>
	public Dictionary<Collider, Collider> skipColliders = new Dictionary<Collider, Collider>();

	public void Start()
	{
		effectsControl = (EffectsManagerControl) GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
		// The body must exist before the bone animation and the Jaw bone can be fetched from it
		// below.
		binjaMachineBody = (Transform) UnityEngine.Object.Instantiate(binjaMachineAnimationTransform);
		binjaMachineBody.parent = transform;
		binjaMachineBody.localPosition = Vector3.zero;
		playerTransform = GameObject.FindWithTag("Player").transform;

		boneAnim = (SmoothMoves.BoneAnimation) binjaMachineBody.GetComponent(typeof(SmoothMoves.BoneAnimation));
		boneAnim.RegisterColliderTriggerDelegate(new SmoothMoves.ColliderTriggerDelegate(onBoneTriggerCollision));
		boneAnim.RegisterCollisionDelegate(new SmoothMoves.CollisionDelegate(onBoneCollision));
		boneAnim.RegisterUserTriggerDelegate(new SmoothMoves.UserTriggerDelegate(onAnimEvent));

		jawTransform = boneAnim.GetBoneTransform("Jaw");

		machineAnimationPriority["Idle"] = 1;
		machineAnimationPriority["Missile Launch"] = 1;
		machineAnimationPriority["Machine ATK"] = 2;
		machineAnimationPriority["Machine Stun"] = 3;
		machineAnimationPriority["Vulnerable"] = 4;
		machineAnimationPriority["Weakpoint DMG"] = 5;
		machineAnimationPriority["Machine Recover"] = 6;
		machineAnimationPriority["Machine Death"] = 7;

		gameControl = (GameSceneController) UnityEngine.Object.FindObjectOfType(typeof(GameSceneController));

		binjaTransform = PoolManager.Pools["BinjaBodies"].prefabs["BinjaHolder"];

		binjaMachineBody.renderer.material.renderQueue = 30001;
		// Puts every child, inactive ones included, on layer 25. OnSpecialHit moves hit colliders
		// to 24, and the reset puts them back.
		foreach(Transform child in GetComponentsInChildren(typeof(Transform), true))
			child.gameObject.layer = 25;

		// Registers every collider with the player, so special attacks can raycast against the
		// machine.
		foreach(Collider c in GetComponentsInChildren(typeof(Collider), true))
			((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).triggerToRaycastOnSpecialAttack.Add(c);

		((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).binjaMachine = this;
	}

	public void EnterOnScreen()
	{
		// Turns on following in FixedUpdate and shows the boss life bar by scaling it to full
		// size.
		isFollowing = true;
		GameObject lifebar = GameObject.Find("BossLife");
		lifebar.transform.localScale = Vector3.one;
	}

	public void startBehaviors()
	{
		// Missiles fire every 35 s and attacks every 40 s. The first distance shift comes at 20 s,
		// Dr Bomb starts working at 0.5 s, and an opening wave of 5 level-0 binjas follows at 5 s.
		// Interval changes made later by WeakPointHit only take effect when Recover reschedules
		// these timers.
		audio.PlayOneShot(DrBomberStart);
		reaptingMissileInterval = 35;
		InvokeRepeating("FireMissiles", reaptingMissileInterval, reaptingMissileInterval);

		reaptingAttackInterval = 40;
		InvokeRepeating("ReaptingAttack", reaptingAttackInterval, reaptingAttackInterval);

		Invoke("ShiftDistance", 20);
		Invoke("StartWorkingDrBomb", 0.5f);
		binjasToSpawn = 5;
		binjaLevelToSpawn = 0;
		Invoke("SpawnBinjas", 5);
		lastReaptingMissileTime = Time.time;
		lastReaptingAttackTime = Time.time;
	}

	public void ReaptingAttack()
	{
		// Skipped while stunned; Recover restarts the timer.
		if (isVulnerable) return;

		lastReaptingAttackTime = Time.time;

		jawHP = 100;
		// Charges whenever close. Otherwise there is a 1 in 3 chance, since Random.Range(0,3)
		// returns 0, 1 or 2.
		if(isClose || Random.Range(0,3)==1)
		{
			StopWorkingDrBomb();
			audio.PlayOneShot(machineDashATK);
			playMachineAnimation("Machine ATK");
			xSpeed = 3;
			// Backs off to offset 18 over 1 s, lunges to 8 in 0.4 s, then returns to 18.
			// OnChargeAttackComplete then restores the speed and offset.
			Sequence sequence = new Sequence(new SequenceParms().OnComplete(OnChargeAttackComplete));
			sequence.Append(HOTween.To(this, 1, "CustomX", 18f));
			sequence.Append(HOTween.To(this, 0.4f, "CustomX", 8f));
			sequence.Append(HOTween.To(this, 0.4f, "CustomX", 18f));
			sequence.Play();
		}
		else if(CanSpawnBinjas)
		{
			// A roll from 0 to 99. At hpState 0, rolls under 10 give level 2 (10%), 10 to 39 give
			// level 1 (30%), and the rest give level 0 (60%). Later states move the odds toward
			// higher levels, and at state 3 it is 75% level 2 and 25% level 1.
			int multiSpawn = Random.Range(0,100);
			if(hpState == 0)
			{
				if(multiSpawn < 10) binjaLevelToSpawn = 2;
				else if(multiSpawn < 40) binjaLevelToSpawn = 1;
				else binjaLevelToSpawn = 0;
			}
			else if(hpState == 1)
			{
				if(multiSpawn < 15) binjaLevelToSpawn = 2;
				else if(multiSpawn < 50) binjaLevelToSpawn = 1;
				else binjaLevelToSpawn = 0;
			}
			else if(hpState == 2)
			{
				if(multiSpawn < 25) binjaLevelToSpawn = 2;
				else if(multiSpawn < 75) binjaLevelToSpawn = 1;
				else binjaLevelToSpawn = 0;
			}
			else if(hpState == 3)
			{
				if(multiSpawn < 75) binjaLevelToSpawn = 2;
				else binjaLevelToSpawn = 1;
			}
			binjasToSpawn = 5;
			Invoke("SpawnBinjas", 0.1f);
		}
	}

	int binjaLevelToSpawn = 0;
	int binjasToSpawn = 0;
	bool canHit = false;
	BinjaControl lastBinja = null;
	/// <summary>
	/// Spawns one binja per call and calls itself again 1 s later until binjasToSpawn reaches zero,
	/// so a count of 5 gives five binjas over about 4 s. Setting canHit here means the machine
	/// takes no hits before its first spawn.
	/// </summary>
	public void SpawnBinjas()
	{
		canHit = true;
		Transform binja = PoolManager.Pools["BinjaBodies"].Spawn(binjaTransform); // spawn binja prefab
		binja.parent = null;
		// The parent was cleared, so the local position equals the jaw's world position.
		binja.localPosition = jawTransform.position; // localize binja to binjaMachine
		Vector3 binjaPosition = binja.localPosition;
		binjaPosition.z = 0;
		binja.localPosition = binjaPosition; // set binja z to 0
		// Keeps spawned binjas at a height of at least 36.
		if(binja.localPosition.y < 36)
		{
			binjaPosition = binja.localPosition;
			binjaPosition.y = 36;
			binja.localPosition = binjaPosition; // adjust binja y 
		}

		if(binjaLevelToSpawn == 0)
			((BinjaControl)binja.GetComponent(typeof(BinjaControl))).forceType = 3;
		else if(binjaLevelToSpawn == 1)
			((BinjaControl)binja.GetComponent(typeof(BinjaControl))).forceType = 4;
		else if(binjaLevelToSpawn == 2)
			((BinjaControl)binja.GetComponent(typeof(BinjaControl))).forceType = 9;

		lastBinja = (BinjaControl) binja.GetComponent(typeof(BinjaControl));
		binjaList.Add(lastBinja.gameObject);

		// Activation is deferred to Invoke, and ActivateBinja works on lastBinja, the binja
		// spawned most recently.
		Invoke("ActivateBinja", 0);

		// spawn more or not
		binjasToSpawn--;
		if(binjasToSpawn > 0)
			Invoke("SpawnBinjas", 1);
	}

	public void ActivateBinja()
	{
		// The scene flag is raised only around startBehaviors and then lowered again.
		gameControl.binjasActive = true;
		lastBinja.fromBinjaMachine = true;
		lastBinja.startBehaviors();
		gameControl.binjasActive = false;
	}

	public void FireMissiles()
	{
		if (isVulnerable) return;

		audio.PlayOneShot(DrBomberFireMissile);
		// Stopping before blending restarts the launch animation from its start.
		boneAnim.Stop("Missile Launch");
		boneAnim.Blend("Missile Launch");
		// Three missiles, 0.17 s apart, timed to the launch animation.
		Invoke("SpawnMissile", 0.44f);
		Invoke("SpawnMissile", 0.61f);
		Invoke("SpawnMissile", 0.78f);
		lastReaptingMissileTime = Time.time;
	}

	public void SpawnMissile()
	{
		effectsControl.playMissile(boneAnim.GetBoneTransform("Missile Bay").position, new Vector3(-7,-4,0), new Vector3(0,0,22), new Vector3(10,10,10));
	}

	public void OnChargeAttackComplete()
	{
		DrBombRecover();
		xSpeed = 1.3f;
		// Returns to the offset matching the current close or far phase.
		if(isClose) CustomX = 8;
		else CustomX = 12;
	}

	/// <summary>
	/// Switches the offset between 12 (far) and 8 (close). The far phase lasts 20 s, 15 s at
	/// hpState 2 or 12 s at state 3, and the close phase lasts 20 s. Each call schedules the next
	/// one.
	/// </summary>
	public void ShiftDistance()
	{
		audio.PlayOneShot(machineMove);
		if(!isClose)
		{
			float interval = 20;
			if(hpState == 2) interval = 15;
			else if(hpState == 3) interval = 12;
			Invoke("ShiftDistance", interval);
			HOTween.To(this, 1, "CustomX", 8f);
		}
		else
		{
			Invoke("ShiftDistance", 20);
			HOTween.To(this, 1, "CustomX", 12f);
		}
		isClose = !isClose;
	}

	public void Update()
	{
		if (gameControl.getBossHealth() <= 0)
		{
			// After death, each frame has about a 1 in 40 chance to set off an explosion within 5
			// units, until the count runs out.
			if (deathExplosionsLeft > 0)
			{
				if (UnityEngine.Random.Range(0, 40) == 1)
				{
					var position = transform.position +
						new Vector3(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f), 0);
					effectsControl.playMissileExplosion(position);
					deathExplosionsLeft--;
				}
			}
		}

		GameObject binjaObject = null;
		// Walks backwards so RemoveAt does not skip entries. Binjas that are active and no more
		// than 30 units behind the player stay. Active ones farther back are despawned, and
		// destroyed or inactive ones are just dropped from the list.
		for(int i=binjaList.Count-1; i>=0; i--)
		{
			binjaObject = binjaList[i];
			if(binjaObject && binjaObject.activeInHierarchy && binjaObject.transform.position.x >= playerTransform.position.x-30) continue;
			if(binjaObject && binjaObject.activeInHierarchy) PoolManager.Pools["BinjaBodies"].Despawn(binjaObject.transform);
			binjaList.RemoveAt(i);
		}
	}

	public void FixedUpdate()
	{
		if(!isFollowing) return;
		float distance = Vector3.Distance(new Vector3(transform.position.x,0,0),new Vector3(playerTransform.position.x+localCustomX,0,0));
		// The lerp factor xSpeed*7*dt/distance moves x by a fixed xSpeed*7 units per second, for
		// example 9.1 at speed 1.3. Once the factor passes 1 near the target, or becomes infinite
		// at zero distance, Lerp clamps it and x snaps to the target. Only x follows the player.
		transform.position = new Vector3(Vector3.Lerp(transform.position, playerTransform.position+new Vector3(localCustomX,0,0), xSpeed*Time.deltaTime*7/distance).x, transform.position.y, transform.position.z); // follow player
		if(isDrBWorking)
		{
			// Refills from 0 to 100 in 5 s. Reaching the cap stops Dr Bomb working.
			jawHP += Time.deltaTime*20f;
			if(jawHP > 100) { jawHP = 100; StopWorkingDrBomb(); }
			else playJawSound();
		}

	}

	public void playJawSound()
	{
		// Plays the jaw clip again only after it has finished, plus 0.1 s, so repeated calls do
		// not overlap.
		if(Time.time - timeLastJawDownSound > machineJaw.length + 0.1f)
		{
			timeLastJawDownSound = Time.time;
			audio.PlayOneShot(machineJaw);
		}
	}

	public void LateUpdate()
	{
		// Lowers the jaw by jawHP/100, up to 1 unit at full HP, while no event animation owns the
		// bone.
		if(string.IsNullOrEmpty(currentMachineEventAnimation))
		{
			Vector3 jawPosition = jawTransform.localPosition;
			jawPosition.y = jawTransform.localPosition.y-jawHP*0.01f;
			jawTransform.localPosition = jawPosition;
		}
	}

	// PUBLIC

	public void OnSpecialHit(GameObject colliderSource, string name, Vector3 point)
	{
		// Ignores hits before the first binja spawn and after the boss has died.
		if (!canHit || gameControl.getBossHealth() <= 0)
		{
			return;
		}

		// A collider counts only once per special attack until the reset. Repeat hits just move it
		// off the raycast layer.
		if (skipColliders.ContainsKey(colliderSource.collider))
		{
			colliderSource.layer = 24;
			return;
		}

		OnHit(name, point, ((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).specialBossDamage);

		// Each new hit pushes the 2 s reset back.
		CancelInvoke("ResetTriggerToRaycastOnSpecialAttack");
		Invoke("ResetTriggerToRaycastOnSpecialAttack", 2);
		colliderSource.layer = 24;
		skipColliders[colliderSource.collider] = colliderSource.collider;
	}

	public void ResetTriggerToRaycastOnSpecialAttack()
	{
		foreach (Collider c in ((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).triggerToRaycastOnSpecialAttack)
		{
			c.gameObject.layer = 25;
		}
		skipColliders.Clear();
	}

	public void onBoneTriggerCollision(SmoothMoves.ColliderTriggerEvent collisionEvent)
	{
		// Counts only ENTER events from colliders whose names contain Fist or Foot, or are exactly
		// Face. Face hits are reported to the player as laser hits and the others as limb hits.
		if(!canHit || gameControl.getBossHealth() <= 0) return;
		string boneName = collisionEvent.boneName;
		string otherColName = collisionEvent.otherCollider.name;

		if(collisionEvent.triggerType == SmoothMoves.ColliderTriggerEvent.TRIGGER_TYPE.ENTER)
			if(otherColName.Contains("Fist") || otherColName.Contains("Foot") || otherColName == "Face")
			{
                OnHit(collisionEvent.boneName, collisionEvent.otherColliderClosestPointToBone, ((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).bossAttackDamage);

                if (collisionEvent.otherCollider.name != "Face")
                    ((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).onLimbHit("BMachine" + collisionEvent.boneName);
                else
                    ((PlayerControl)playerTransform.GetComponent(typeof(PlayerControl))).onAlphamanLaserHit("BMachine" + collisionEvent.boneName);
			}
	}

	public void OnHit(string name, Vector3 point, float damage)
	{
		// Jaw hits drain jawHP, HeadScrew hits damage the boss, and DrB Head hits stun Dr Bomb
		// without using the damage. Any other bone only shows an impact effect.
		if(name == "Jaw")
		{
			StartCoroutine_Auto(JawHit(damage));
			effectsControl.playImpact(point);
		}
		else if(name == "HeadScrew")
		{
			WeakPointHit(damage);
			effectsControl.playImpact(point);
		}
		else if(name == "DrB Head")
		{
			DrBombHit();
			effectsControl.playImpact(point);
		}
		else
		{
			effectsControl.playImpactNoEffect(point,false);
		}
	}

	public void onBoneCollision(SmoothMoves.CollisionEvent collisionEvent)
	{
		// check if colliding with the player
		if(collisionEvent.collisionType == SmoothMoves.CollisionEvent.COLLISION_TYPE.ENTER)
			if(collisionEvent.collision.collider.CompareTag("Player"))
				PlayerHit(collisionEvent);
	}

	private void PlayerHit(SmoothMoves.CollisionEvent collisionEvent)
	{
		((PlayerControl)collisionEvent.collision.gameObject.GetComponent(typeof(PlayerControl))).onHit(this);
	}

	// DESTROYABLE PARTS

	private void DrBombHit() // Doctor Bomb Binja
	{
		knockDrBombCount++;
		// Fires only when the count equals 20 exactly, so once per instance.
		if (knockDrBombCount == 20) Achievements.increment("Knock_Doctor_Bomb_out_20_times", 1);
		// Cancels any pending recover, so repeated hits restart the stun timer set below.
		StopWorkingDrBomb();
		audio.Stop();
		audio.PlayOneShot(DrBombStunnedSound[Random.Range(0,DrBombStunnedSound.Count)]);
		playDrBombAnimation("DrBomb DMG");
		// The stun lasts 12 s, 10 s at hpState 2 or 8 s at state 3. DrBombRecover then resumes
		// work 1.5 s later.
		float time = 12;
		if(hpState == 2) time = 10;
		else if(hpState == 3) time = 8;
		Invoke("DrBombRecover", time);
		// A count of -1 keeps flashing until DrBombRecover or a jaw stun stops it.
		boneAnim.FlashBoneColor("Jaw", Color.white, 1.0f, Color.red, 1.0f, 1.0f, -1, true);
		isDrBStun = true;
	}

	public void StopWorkingDrBomb()
	{
		// Clears pending timers so that a stale recover or start cannot undo this stop.
		CancelInvoke("DrBombRecover");
		CancelInvoke("StartWorkingDrBomb");
		isDrBWorking = false;
		boneAnim.Stop(currentDrBombEventAnimation);
	}

	public void DrBombRecover()
	{
		audio.PlayOneShot(DrBombRecoverSound[Random.Range(0,DrBombRecoverSound.Count)]);
		playDrBombAnimation("DrBomb Idle");
		Invoke("StartWorkingDrBomb", 1.5f);
		boneAnim.StopFlashingBoneColor("Jaw");
		isDrBStun = false;
	}

	public void StartWorkingDrBomb()
	{
		isDrBWorking = true;
		if(Time.time - drBWorkSoundStartedTime > 5) drBWorkSoundStartedTime = Time.time;
		playJawSound();
		playDrBombAnimation("DrBomb Working");
	}

	private void playDrBombAnimation(string name)
	{
		// Stopping the same name as well makes Blend restart it from its start.
		boneAnim.Stop(currentDrBombEventAnimation);
		boneAnim.Stop(name);
		boneAnim.Blend(name);
		currentDrBombEventAnimation = name;
	}

	private IEnumerator JawHit(float damage)
	{
		// For example, 100 HP and 30 damage leaves 70, and the jaw flashes. Damage that brings it
		// to zero or below stuns the machine instead.
		jawHP -= damage;
		if(jawHP > 0)
		{
			// Resumes Dr Bomb unless he is stunned, which is shown by the DMG animation.
			if(!isDrBWorking && currentDrBombEventAnimation != "DrBomb DMG")
				StartWorkingDrBomb();
			boneAnim.FlashBoneColor("Jaw", Color.white, 1.0f, Color.red, 1.0f, 0.25f, 1, false);
			yield return new WaitForSeconds(0.25f);
			boneAnim.FlashBoneColor("Jaw", Color.red, 1.0f, Color.white, 1.0f, 0.25f, 1, false);
			yield return new WaitForSeconds(0.25f);
			// Restores the looping stun flash that the two short flashes replaced.
			if(isDrBStun) boneAnim.FlashBoneColor("Jaw", Color.white, 1.0f, Color.red, 1.0f, 1.0f, -1, true);
		}
		else
		{
			audio.PlayOneShot(machineStun);
			isVulnerable = true;
			StopWorkingDrBomb();
			playMachineAnimation("Machine Stun");
			float recoverTime = 5;
			// The stun lasts 5 s, 4 s at hpState 2 or 3 s at state 3.
			if(hpState == 2) recoverTime = 4;
			else if(hpState == 3) recoverTime = 3;
			Invoke("Recover", recoverTime);
			// Shifts both timestamps forward so the stun does not count toward the next attack or
			// volley in Recover.
			lastReaptingAttackTime += recoverTime + 0.5f;
			lastReaptingMissileTime += recoverTime + 0.5f;
			boneAnim.StopFlashingBoneColor("Jaw");
		}
	}

	public void WeakPointHit(float damage)
	{
		audio.Stop();
		audio.PlayOneShot(machineDMG);
		boneAnim.Stop("Weakpoint DMG");
		boneAnim.Blend("Weakpoint DMG");
		// Boss damage only reaches here through HeadScrew hits.
		gameControl.damageBoss(damage);
		audio.PlayOneShot(DrBombStunnedSound[Random.Range(0,DrBombStunnedSound.Count)]);
		// Moves at most one state per hit: a drop from 75% to 30% reaches state 1 now and state 2
		// on the next hit. The new intervals take effect at the next Recover.
		if(hpState == 0 && gameControl.getBossHealthPercent() < 70)
		{
			reaptingMissileInterval = 25;
			reaptingAttackInterval = 30;
			hpState = 1;
		}
		else if(hpState == 1 && gameControl.getBossHealthPercent() < 40)
		{
			reaptingMissileInterval = 15;
			reaptingAttackInterval = 20;
			hpState = 2;
		}
		else if(hpState == 2 && gameControl.getBossHealthPercent() < 20)
		{
			reaptingMissileInterval = 10;
			reaptingAttackInterval = 15;
			hpState = 3;
		}

		if(gameControl.getBossHealth() <= 0)
			PlayDeath();
	}

	/// <summary>
	/// Counted down by Update during the death sequence.
	/// </summary>
	public int deathExplosionsLeft = 5;
	public void PlayDeath()
	{
		// Cancels the missile, attack, distance and recover timers.
		CancelInvoke("FireMissiles");
		CancelInvoke("ReaptingAttack");
		CancelInvoke("ShiftDistance");
		CancelInvoke("Recover");
		audio.PlayOneShot(machineExplode);
		audio.PlayOneShot(DrBombDeathSound[Random.Range(0,DrBombDeathSound.Count)]);
		playMachineAnimation("Machine Death");
	}

	public void Recover()
	{
		isVulnerable = false;
		playMachineAnimation("Machine Recover");
		jawHP = 80;
		DrBombRecover();
		CancelInvoke("FireMissiles");
		// Resumes with the time left. For example, a 25 s interval with the last volley 10 s ago
		// gives 15 s, and anything under 1 s becomes 1 s.
		float missileDelay = reaptingMissileInterval-(Time.time-lastReaptingMissileTime);
		if(missileDelay < 1) missileDelay = 1;
		InvokeRepeating("FireMissiles", missileDelay, reaptingMissileInterval);
		CancelInvoke("ReaptingAttack");
		float attackDelay = reaptingAttackInterval-(Time.time-lastReaptingAttackTime);
		if(attackDelay < 1) attackDelay = 1;
		InvokeRepeating("ReaptingAttack", attackDelay, reaptingAttackInterval);
	}

	private void playMachineAnimation(string name)
	{
		// Idle starts only while no event animation is playing.
		if(name == "Idle")
		{
			if(string.IsNullOrEmpty(currentMachineEventAnimation)) // not playing higher priority animations
			{
				if(!string.IsNullOrEmpty(currentMachineSteadyAnimation)) boneAnim.Stop(currentMachineSteadyAnimation); // stop old steady animation
				boneAnim.Play(name); // start steady animation
			}
		}
		else
		if(string.IsNullOrEmpty(currentMachineEventAnimation) || machineAnimationPriority[currentMachineEventAnimation] <= machineAnimationPriority[name]) // not playing animation or old animation is a lower priority than the new one
		{
			// Missile Launch layers over the current animations instead of stopping them.
			if(name != "Missile Launch")
			{
				if(!string.IsNullOrEmpty(currentMachineEventAnimation)) boneAnim.Stop(currentMachineEventAnimation); // stop old event animation
				if(!string.IsNullOrEmpty(currentMachineSteadyAnimation)) boneAnim.Stop(currentMachineSteadyAnimation); // stop old steady animation
			}
			currentMachineEventAnimation = name; // remember new event animation
			boneAnim.Play(name); // start new event animation
		}
	}

	/// <summary>
	/// A user trigger on an event animation ends it. The machine then goes to Vulnerable while
	/// stunned, or back to Idle otherwise.
	/// </summary>
	private void onAnimEvent(SmoothMoves.UserTriggerEvent trigger)
	{
		if(!string.IsNullOrEmpty(currentMachineEventAnimation))
		{
			boneAnim.Stop(currentMachineEventAnimation); // remove old animation

			// After death the field keeps its name, so the jaw offset stays off and lower-priority
			// animations stay blocked.
			if(gameControl.getBossHealth() <= 0) return;
			if(isVulnerable)
			{
				currentMachineEventAnimation = null;
				playMachineAnimation("Vulnerable");
			}
			else
			{
			    currentMachineEventAnimation = null;
				boneAnim.Play(currentMachineSteadyAnimation);
			}
		}
	}

	public void OnDestroy()
	{
		// Stops all HOTween tweens and every pending Invoke on this component.
		HOTween.Kill();
		CancelInvoke();
	}
}
