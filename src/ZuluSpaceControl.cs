/*
 * Drives a space boss that tracks the player horizontally, attacks at random and takes damage from
 * missiles. Start sets animation priorities, hooks the bone animation's trigger and collider
 * callbacks, plays the fade-in and starts polling NextAttack every 0.1 seconds. Each poll may
 * start a laser pattern or a mouth attack that releases mini Zulus, but only while no event
 * animation is playing, the boss is alive and no laser pattern is running. Event animations are
 * arbitrated by priority and cleared by the animation's own user trigger. Vertical and depth
 * position alternate between two tweened spots, with FixedUpdate chaining each move to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

[Serializable]
public class ZuluSpaceControl : MonoBehaviour
{
	/// <summary>
	/// Higher numbers win: an event animation is replaced only by one of equal or higher priority,
	/// so "fade out" (4) can cut off "mouth ATK 2" (2) but not "full stun" (5).
	/// </summary>
	private Dictionary<string, int> animationPriority = new Dictionary<string, int>();
	/// <summary>
	/// Null while no event animation plays; NextAttack waits while it is set.
	/// </summary>
	private string currentEventAnimation;
	private readonly string currentSteadyAnimation = "Idle";
	private SmoothMoves.BoneAnimation boneAnim;
	private SpaceGameControl gameControl;
	private Transform playerTransform;
	private bool activeMode = false;
	public Transform miniZuluPrefab;
	public Transform spaceLaserPrefab;
	public Transform sparkPrefab;
	/// <summary>
	/// Missile hits counted with no gap over 5 seconds; a fifth such hit triggers a full stun.
	/// </summary>
	private float damageInARow = 0;
	private float orgEyeAtkAnimSpeed;
	public AudioClip dmgSound;
	public AudioClip deathSound;
	/// <summary>
	/// Number of LateUpdate calls that still force the material fully transparent.
	/// </summary>
	private int fadeInWorkAroundFramesLeft = 5;

	/// <summary>
	/// Lead time in seconds between a laser's spark and the beam, scaled in SpwanLaser by aliveTime
	/// / 3.
	/// </summary>
	private readonly float sparkDelay = 0.5f;

	public bool isFiringLaser;
	private int miniZulusToSpawn;
	/// <summary>
	/// 1 means the next move is MoveToTopLeft, 2 means MoveToBottomRight.
	/// </summary>
	private int nextMovePhase;
	/// <summary>
	/// Depth tween of the current move; FixedUpdate watches it to start the next move.
	/// </summary>
	private Tweener ShiftingTweener;

	public virtual void Awake()
	{
		renderer.material.color = new Color(0, 0, 0, 0);
	}

	// Use this for initialization
	public virtual void Start()
	{
		gameControl = (SpaceGameControl) FindObjectOfType(typeof(SpaceGameControl));
		playerTransform = GameObject.Find("Player").transform;

		animationPriority["Idle"] = 1;
		animationPriority["mouth ATK 1"] = 2;
		animationPriority["mouth ATK 2"] = 2;
		animationPriority["mouth ATK 3"] = 2;
		animationPriority["fade in"] = 3;
		animationPriority["fade out"] = 4;
		animationPriority["full stun"] = 5;
		animationPriority["death"] = 6;
		boneAnim = (SmoothMoves.BoneAnimation) GetComponent(typeof(SmoothMoves.BoneAnimation));
		boneAnim.RegisterUserTriggerDelegate(onAnimEvent);
		boneAnim.RegisterColliderTriggerDelegate(onBoneTriggerCollision);
		playAnimation("fade in");
		StartCoroutine(MoveToTopLeft());
		// First poll after 1 second, then every 0.1 seconds.
		InvokeRepeating("NextAttack", 1f, 0.1f);
		// Base clip speed, set to 70% of "Eye ATK 1"; SpawnLaserAt scales every eye clip from it.
		orgEyeAtkAnimSpeed = boneAnim.mAnimation["Eye ATK 1"].speed * 0.7f;
		renderer.material.color = new Color(0, 0, 0, 0);
	}
	
	public virtual void LateUpdate()
	{
		if (fadeInWorkAroundFramesLeft > 0)
		{
			renderer.material.color = new Color(0, 0, 0, 0);
			fadeInWorkAroundFramesLeft--;
		}
	}

	// Update is called once per frame
	public virtual void FixedUpdate()
	{
		// Horizontal position is pinned 20 units left of the player every physics step, while the
		// tweens move only y and z.
		var localPosition = transform.parent.localPosition;
		localPosition.x = playerTransform.localPosition.x - 20;
		transform.parent.localPosition = localPosition;
		// A finished shift tween starts the opposite move once; ShiftingTweener is cleared until
		// the new coroutine sets it after its 3 to 5 second wait.
		if (ShiftingTweener != null && ShiftingTweener.isComplete)
		{
			if (nextMovePhase == 1)
				StartCoroutine(MoveToTopLeft());
			else 
				StartCoroutine(MoveToBottomRight());
			ShiftingTweener = null;
		}
	}

	public virtual void NextAttack()
	{
		if (currentEventAnimation == null && gameControl.getBossHealth() > 0 && !isFiringLaser)
		{
			// Range over ints excludes the upper bound, giving 0 to 9, so each attack has a 1 in
			// 10 chance per poll.
			var attack = UnityEngine.Random.Range(0, 10);
			if (attack == 0)
				StartCoroutine(LaserAttack());
			else if (attack == 1)
				MouthAtk();
		}
	}
		
	private IEnumerator LaserAttack()
	{
		isFiringLaser = true;

		// Picks one of four patterns, 0 to 3.
		var attackPattern = UnityEngine.Random.Range(0, 4);
		switch(attackPattern)
		{
		// Sweeps sections 1, 2, 3 one after another, each 1.5 seconds apart, about 4.5 seconds in
		// all; case 1 sweeps the other way.
		case 0:
			StartCoroutine(SpawnLaserAt(1, 1.0f));
			yield return new WaitForSeconds(1.0f + sparkDelay);
			StartCoroutine(SpawnLaserAt(2, 1.0f));
			yield return new WaitForSeconds(1.0f + sparkDelay);
			StartCoroutine(SpawnLaserAt(3, 1.0f));
			yield return new WaitForSeconds(1.0f + sparkDelay);
			break;
		case 1:
			StartCoroutine(SpawnLaserAt(3, 1.0f));
			yield return new WaitForSeconds(1.0f + sparkDelay);
			StartCoroutine(SpawnLaserAt(2, 1.0f));
			yield return new WaitForSeconds(1.0f + sparkDelay);
			StartCoroutine(SpawnLaserAt(1, 1.0f));
			yield return new WaitForSeconds(1.0f + sparkDelay);
			break;
		// Fires sections 1 and 3 together for 3 seconds; case 3 fires section 2 alone.
		case 2:
			StartCoroutine(SpawnLaserAt(1, 3.0f));
			StartCoroutine(SpawnLaserAt(3, 3.0f));
			yield return new WaitForSeconds(3.0f + sparkDelay);
			break;	
		case 3:
			StartCoroutine(SpawnLaserAt(2, 3.0f));
			yield return new WaitForSeconds(3.0f + sparkDelay);
			break;
		}

		// Reached only after the last wait, so no new attack starts while beams are still alive.
		isFiringLaser = false;
		yield break;
	}

	private IEnumerator SpawnLaserAt(int section, float aliveTime)
	{
		var eyeAnim = "Eye ATK " + section;
		// Speed is base × 3 / aliveTime: a 1 second laser plays the eye clip at 3× base, a 3
		// second laser at 1×.
		boneAnim.mAnimation[eyeAnim].speed = orgEyeAtkAnimSpeed * (1/aliveTime) * 3;
		boneAnim.Stop(eyeAnim);
		boneAnim.Blend(eyeAnim, 10.0f);
		if (section == 1)
		{
			StartCoroutine(SpwanLaser("Eye L 1", aliveTime));	
			StartCoroutine(SpwanLaser("Eye R 1", aliveTime));	
		}
		else if (section == 2)
		{
			StartCoroutine(SpwanLaser("Eye L 2", aliveTime));	
			StartCoroutine(SpwanLaser("Eye R 2", aliveTime));	
		}
		else if (section == 3)
		{
			StartCoroutine(SpwanLaser("Eye L 3", aliveTime));	
			StartCoroutine(SpwanLaser("Eye R 3", aliveTime));	
		}
		yield return new WaitForSeconds(aliveTime + sparkDelay);
	}

	public virtual IEnumerator SpwanLaser(string eyeBone, float aliveTime)
	{
		// No spark or beam once the boss is dead.
		if (gameControl.getBossHealth() <= 0)
			yield break;

		//spark time
		var spark = PoolManager.Pools["UnderwaterObjects"].Spawn(sparkPrefab);
		// The spark uses queue 3002, one above the beam's 3001, so it draws over the beam.
		spark.renderer.material.renderQueue = 3002;
		spark.parent = transform.parent;
		((SpaceLaserControl)(spark.GetComponent(typeof(SpaceLaserControl)))).offsetVector = new Vector3(6, 0, 0);
		((SpaceLaserControl)(spark.GetComponent(typeof(SpaceLaserControl)))).setFollowTransform(boneAnim.GetBoneTransform(eyeBone));
		((SmoothMoves.BoneAnimation)(spark.GetComponent(typeof(SmoothMoves.BoneAnimation)))).Stop();
		((SmoothMoves.BoneAnimation)(spark.GetComponent(typeof(SmoothMoves.BoneAnimation)))).Play();

		// Spark lead scales with duration: aliveTime 1 gives about 0.17 seconds, aliveTime 3 gives
		// 0.5 seconds.
		yield return new WaitForSeconds(sparkDelay * (aliveTime / 3));

		var laser = PoolManager.Pools["UnderwaterObjects"].Spawn(spaceLaserPrefab);
		laser.parent = transform.parent;
		laser.localPosition = new Vector3(20, 0, 0);
		// Beam starts with zero width and grows in the scale tweens below.
		laser.localScale = new Vector3(0, 20, 0);
		laser.eulerAngles = new Vector3(90, 270, 0);
		// Each eye bone has its own offset from the bone transform the beam follows.
		if (eyeBone == "Eye R 1")
			((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).offsetVector = new Vector3(18.9f, 2.9f, -1.39f);
		else if (eyeBone == "Eye L 1")
			((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).offsetVector = new Vector3(22.71f, -1.91f, 1.11f);
		else if (eyeBone == "Eye R 2")
			((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).offsetVector = new Vector3(20, 3.6f, -1.39f);
		else if (eyeBone == "Eye L 2")
			((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).offsetVector = new Vector3(20, -3.6f, 0);
		else if (eyeBone == "Eye R 3")
			((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).offsetVector = new Vector3(20, 1.06f, -0.43f);
		else if (eyeBone == "Eye L 3")
			((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).offsetVector =	new Vector3(20.36f, -1, 0.19f);
		((SpaceLaserControl)(laser.GetComponent(typeof(SpaceLaserControl)))).setFollowTransform(boneAnim.GetBoneTransform(eyeBone));

		// Width grows over the first third of aliveTime, with scale and collider radius set per
		// section; section 1 bones contain neither "3" nor "2" and fall to the last branch.
		if (eyeBone.Contains("3"))
		{
			((CapsuleCollider)(laser.GetComponent(typeof(CapsuleCollider)))).radius = 2.5f;
			HOTween.To(laser, aliveTime / 3, "localScale", new Vector3(1, 20, 1));
		}
		else if (eyeBone.Contains("2"))
		{
			((CapsuleCollider)(laser.GetComponent(typeof(CapsuleCollider)))).radius = 1.0f;
			HOTween.To(laser, aliveTime / 3, "localScale", new Vector3(4, 20, 4));
		}
		else
		{
			((CapsuleCollider)(laser.GetComponent(typeof(CapsuleCollider)))).radius = 1.0f;
			HOTween.To(laser, aliveTime / 3, "localScale", new Vector3(3, 20, 3));
		}

		laser.renderer.material.renderQueue = 3001;
		
		// Beam stays for aliveTime after the spark lead, then returns to the pool.
		yield return new WaitForSeconds(aliveTime);
		PoolManager.Pools["UnderwaterObjects"].Despawn(laser);
	}
	
	private void MouthAtk()
	{
		// Range(1, 4) gives 1 to 3, which picks both the mouth clip and the number of mini Zulus.
		miniZulusToSpawn = UnityEngine.Random.Range(1, 4);
		playAnimation("mouth ATK " + miniZulusToSpawn);
		// First spawn waits 0.22 + 0.18 × count seconds, for example 0.58 seconds for 2.
		Invoke("SpawnMiniZulus", 0.22f + 0.18f * miniZulusToSpawn);		
	}

	public virtual Vector3 getMouthPosition()
	{
		// Mouth offset from the parent, in the grandparent's space where mini Zulus are parented.
		return transform.parent.localPosition + new Vector3(0f, -25.6f, 7.34f);
	}

	private void SpawnMiniZulus()
	{
		var miniZulu = PoolManager.Pools["UnderwaterObjects"].Spawn(miniZuluPrefab);
		// Parented above the boss's own parent so it does not follow the boss's tracking.
		miniZulu.parent = transform.parent.parent;
		miniZulu.localPosition = getMouthPosition();
		((MiniZuluControl)(miniZulu.GetComponent(typeof(MiniZuluControl)))).zuluControl = this;
		var sequence = new Sequence (new SequenceParms());
		// Moves out of the mouth to 5 units left of the boss for 1 second, then for 2 seconds
		// toward a point 40 units left of and 3 below the player's position at spawn time.
		sequence.Append(HOTween.To(miniZulu, 1, "localPosition", new Vector3(transform.parent.localPosition.x - 5f, miniZulu.localPosition.y, miniZulu.localPosition.z - 10f)));
		sequence.Append(HOTween.To(miniZulu, 2, "localPosition", new Vector3(playerTransform.localPosition.x - 40f, playerTransform.localPosition.y-3, playerTransform.localPosition.z)));
		sequence.Play();

		// Decrements and repeats every 0.35 seconds until the count reaches zero.
		if (--miniZulusToSpawn > 0)
			Invoke("SpawnMiniZulus", 0.35f);
	}

	private void playAnimation(string name)
	{
		// Idle never interrupts an event animation.
		if (name == "Idle")
		{
			// Only play if no event anim is playing
			if (string.IsNullOrEmpty(currentEventAnimation))
			{
				if (!string.IsNullOrEmpty(currentSteadyAnimation))
					boneAnim.Stop(currentSteadyAnimation);
				boneAnim.Play(name);
			}
		}
		else
		{
			// Equal priority may replace, so a mouth attack can restart another mouth attack.
			if (string.IsNullOrEmpty(currentEventAnimation) || animationPriority[currentEventAnimation] <= animationPriority[name])
			{
				if (!string.IsNullOrEmpty(currentEventAnimation))
					boneAnim.Stop(currentEventAnimation);
				if (!string.IsNullOrEmpty(currentSteadyAnimation))
					boneAnim.Stop(currentSteadyAnimation);
				currentEventAnimation = name;
				boneAnim.Play(name);
			}
		}
	}

	/// <summary>
	/// Any user trigger ends the current event animation; after death the animation is stopped but
	/// stays set, keeping attacks and Idle blocked.
	/// </summary>
	private void onAnimEvent(SmoothMoves.UserTriggerEvent trigger)
	{
		if (!string.IsNullOrEmpty(currentEventAnimation))
		{
			boneAnim.Stop(currentEventAnimation);
			if (gameControl.getBossHealth() > 0)
			{
				currentEventAnimation = null;
				boneAnim.Play(currentSteadyAnimation);
			}
		}
	}

	public virtual void onBoneTriggerCollision(SmoothMoves.ColliderTriggerEvent collisionEvent)
	{
		if (gameControl.getBossHealth() <= 0)
			return;
		
		var boneName = collisionEvent.boneName;
		var otherName = collisionEvent.otherCollider.name;
		
		// Only trigger entries by colliders whose name contains "Missile" count as hits.
		if (collisionEvent.triggerType == SmoothMoves.ColliderTriggerEvent.TRIGGER_TYPE.ENTER && otherName.Contains("Missile"))
		{	
			//torpedo explode
			((TorpedoControl)(collisionEvent.otherCollider.GetComponent(typeof(TorpedoControl)))).explodeTorpedo();

			// The collider's tag picks which eyes' stun clip to restart.
			boneAnim.Stop("eyes " + collisionEvent.tag + " stun");
			boneAnim.Blend("eyes " + collisionEvent.tag + " stun");

			//check streak
			damageInARow++;
			// Each hit restarts the 5 second window, so five hits each within 5 seconds of the
			// last reach 5 and trigger a full stun.
			CancelInvoke ("ResetDamageInARow");
			Invoke("ResetDamageInARow", 5f);
			if (damageInARow > 4)
			{
				damageInARow = 0;
				playAnimation("full stun");
			}
			
			//damage boss
			gameControl.damageBoss(1.0f);
			// Health is checked again after the damage; the death animation has top priority and
			// overrides anything playing.
			if (gameControl.getBossHealth() <= 0)
			{
				audio.PlayOneShot(deathSound);
				playAnimation("death");			
			}
			else
				audio.PlayOneShot(dmgSound);

		}
	}
	
	public virtual void ResetDamageInARow()
	{
		damageInARow = 0;
	}

	public virtual IEnumerator MoveToBottomRight ()
	{
		// After 3 to 5 seconds, tweens y to 16 and z to 5 over 3 seconds; both share a duration,
		// so only the z tweener is kept for the completion check.
		yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 5f));
		HOTween.To(transform.parent, 3, new TweenParms().Prop("localPosition", new PlugVector3Y(16)));
		ShiftingTweener = HOTween.To(transform.parent, 3, new TweenParms().Prop("localPosition", new PlugVector3Z(5)));
		// Tells FixedUpdate to start MoveToTopLeft once this move completes.
		nextMovePhase = 1;
	}

	public virtual IEnumerator MoveToTopLeft ()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 5f));
		HOTween.To(transform.parent, 3, new TweenParms().Prop("localPosition", new PlugVector3Y(7)));
		ShiftingTweener = HOTween.To(transform.parent, 3, new TweenParms().Prop("localPosition", new PlugVector3Z(14)));
		nextMovePhase = 2;
	}

}
