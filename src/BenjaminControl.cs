/*
 * Drives a boss character: it spawns a body with bone animations as a child, moves it right along
 * x relative to the player, and reacts to hits, jumps, landings and attacks that other objects
 * signal through its public methods. Animations are either steady loops (Run Cycle, Hover, Taunt)
 * or one-shot event animations ranked in animationPriority; playAnimation decides between them,
 * and onAnimEvent, fired by a user trigger in an animation, ends the event animation and resumes
 * the loop. Setting play runs the entrance sequence once, and startStep(2) then sets ready and
 * canHit, which gate movement and the damage reactions. Start must run before the other calls,
 * since it fills the priorities and finds the player, body and managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmoothMoves;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

[System.Serializable]
public class BenjaminControl : MonoBehaviour
{
	public bool play;
	public Transform benjaminBodyTemplate;
	public AudioClip spinSound;
	public AudioClip guitarLandSound;
	public AudioClip fistsSound;
	public AudioClip guitarSound;
	public List<AudioClip> jumpEffectSounds;
	public AudioClip landingSound;

	private Transform benjaminBody;
	private BoneAnimation boneAnimation;
	private bool onGround;
	private bool inRange;
	private bool attacking;
	private Transform playerTransform;
	private EffectsManagerControl effectsControl;
	private Transform playerShoulder;
	private bool ready;
	public bool canHit;
	/// <summary>
	/// Speed settings: restoreSpeed sets 4 and 11 and slowDown sets 3 and 8, so these starting
	/// values hold only until the first of those calls.
	/// </summary>
	int minDistance = 9;
	int speed = 4;
	private GameSceneController gameControl;
	private Boo.Lang.ICallable onHitCallback;
	private Dictionary<string, int> animationPriority = new Dictionary<string, int>();
	/// <summary>
	/// Name of the running one-shot animation, null or empty when none; currentSteadyAnimation
	/// holds the loop to resume after it.
	/// </summary>
	private string currentEventAnimation;
	private string currentSteadyAnimation;
	private float damageWhenClose;
	/// <summary>
	/// Local x where the last run-away burst began; slowDown waits until the boss is 5 units past
	/// it.
	/// </summary>
	private float runAwayHitX;

	public virtual void Start()
	{
		Main();
		benjaminBody = Instantiate(benjaminBodyTemplate) as Transform;
		benjaminBody.parent = transform;
		benjaminBody.transform.localPosition = new Vector3(0, 0, 0);

		// Needs an object tagged Player with a child named Shoulder, whose x position Update
		// measures against.
		playerTransform = GameObject.FindWithTag("Player").transform;
		playerShoulder = playerTransform.Find("Shoulder");

		// The delegate registered on the next line makes every user trigger in the body's
		// animations call onAnimEvent.
		boneAnimation = benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation;
		(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).RegisterUserTriggerDelegate(onAnimEvent);
		gameControl = GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController)) as GameSceneController;
		effectsControl = GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl)) as EffectsManagerControl;
	}

	public virtual void Update()
	{
		if (ready) {
			// Airborne, it drifts right at plain speed; on ground it moves only while inRange,
			// which enteredRange and exitedRange set.
			if (!onGround) {
				transform.position = transform.position + Vector3.right * Time.deltaTime * speed;
			} else if (inRange) {
				float distance = Vector3.Distance(new Vector3 (transform.position.x, 0, 0), new Vector3 (playerShoulder.position.x, 0, 0));
				if (distance < minDistance) {
					// Inside minDistance the push grows with the cube of the ratio: at minDistance
					// 9 and distance 3, speed 4 becomes 4*27 = 108 units per second. Distance 0
					// divides by zero.
					transform.position = transform.position + Vector3.right * Time.deltaTime * (speed * Mathf.Pow((minDistance / distance), 3));
				} else {
					// From minDistance on the speed shrinks with the ratio; at exactly minDistance
					// it moves at plain speed.
					transform.position = transform.position + Vector3.right * Time.deltaTime * (speed * (minDistance / distance));
				}
			}
		}
		// play is a one-shot switch, cleared right after starting the sequence so each setting
		// starts it once.
		if (play) {
			StartCoroutine(BenjaminSequence());
			play = false;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name.Contains("Foot") || collision.gameObject.name.Contains("Fist")) {
			onHit(false, (playerTransform.GetComponent(typeof(PlayerControl)) as PlayerControl).bossAttackDamage);
		}
	}

	public virtual void ResetLayer() {
		gameObject.layer = 25;
	}

	public virtual void OnSpecialHit()
	{
		// The switch to layer 24 and back to 25 after 2 seconds happens even when canHit is false;
		// only the damage is gated.
		gameObject.layer = 24;
		Invoke ("ResetLayer", 2);
		if (!canHit) {
			return;
		}
		onHit(true, (playerTransform.GetComponent(typeof(PlayerControl)) as PlayerControl).specialBossDamage);
	}

	public virtual void onHit(bool doSpark, float damage)
	{
		if (!canHit) {
			return;
		}
		gameControl.damageBoss (damage);
		// While taunting, a hit plays Bonk and calls the callback from setOnHitCallback instead of
		// the damage reactions; the damage above is still applied.
		if (currentSteadyAnimation == "Taunt") {
			playAnimation("Bonk");
			onHitCallback.Call(new object[0]);
		} else if (ready) {
			damageWhenClose += damage;
			// A fresh threshold is drawn on each hit: with hits of 15, the total is 30 on the
			// second hit, which beats a draw of 25. The burst sets the fast settings and schedules
			// slowDown in 3 to 5 seconds, replacing any pending one.
			if (damageWhenClose > Random.Range(20f, 50f)) {
				runAwayHitX = transform.localPosition.x;
				damageWhenClose = 0;
				restoreSpeed ();
				CancelInvoke ("slowDown");
				Invoke ("slowDown", Random.Range (3f, 5f));
			}
			playAnimation("DMG");
			if (doSpark) {
				Vector3 sparkPosition = transform.position + new Vector3(-1, 0, 0);
				effectsControl.playImpact(sparkPosition);
				playAnimation("DMG");
			}
		}
	}

	private void playAnimation(string name) {
		// While an event animation runs, a steady loop is only recorded here, and onAnimEvent
		// starts it when the event animation ends.
		if (name == "Run Cycle" || name == "Hover" || name == "Taunt") {
			if (string.IsNullOrEmpty(currentEventAnimation)) {
				if (!string.IsNullOrEmpty(currentSteadyAnimation)) {
					(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentSteadyAnimation);
				}
				(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Play(name);
			}
			currentSteadyAnimation = name;
		} else {
			// An event animation replaces a running one only with strictly higher priority: DMG
			// (6) cuts off Jump (1), but Jump during DMG, or DMG during DMG, is dropped.
			// Priorities are looked up only while an event animation runs, and then a name missing
			// from animationPriority throws KeyNotFoundException.
			if (string.IsNullOrEmpty(currentEventAnimation) || animationPriority[currentEventAnimation] < animationPriority[name]) {
				if (!string.IsNullOrEmpty(currentEventAnimation)) {
					(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentEventAnimation);
				}
				// Body and Keytar rotations are reset so the event animation starts from a neutral
				// pose rather than where the loop left them.
				if (!string.IsNullOrEmpty(currentSteadyAnimation)) {
					(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).GetBoneTransform("Body").rotation = Quaternion.identity;
					(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).GetBoneTransform("Keytar").rotation = Quaternion.identity;
					(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentSteadyAnimation);
				}
				currentEventAnimation = name;
				(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Play(name);
			}
		}
	}

	private void onAnimEvent(UserTriggerEvent trigger) {
		// Triggers with no event animation running are ignored; otherwise the event animation
		// stops, the two bones are reset and the recorded loop restarts.
		if (!string.IsNullOrEmpty(currentEventAnimation)) {
			(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentEventAnimation);
			(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).GetBoneTransform("Body").rotation = Quaternion.identity;
			(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).GetBoneTransform("Keytar").rotation = Quaternion.identity;
			currentEventAnimation = null;
			(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Play(currentSteadyAnimation);
		}
	}

	public virtual IEnumerator playDeath()
	{
		// KO has the top priority, so it replaces any running event animation; clearing ready
		// stops movement and the damage branch of onHit.
		playAnimation("KO");
		ready = false;
		yield return new WaitForSeconds (1);
		// After one second the body stops reacting to physics and its collider stops blocking.
		rigidbody.isKinematic = true;
		collider.isTrigger = true;
		GameObject.Find("PauseButton").SetActive(false);
	}

	public virtual void setOffGround()
	{
		onGround = false;
	}

	public virtual void setOnGround()
	{
		if (ready) {
			onGround = true;
			// Land plays as an event animation, and Run Cycle is only recorded behind it, starting
			// when Land's trigger fires.
			playAnimation("Land");
			effectsControl.playLandSmoke(transform.position + new Vector3(-0.7f, -0.7f, 0));
			audio.PlayOneShot (landingSound);
			playAnimation("Run Cycle");
		}
	}

	public virtual void onJumpTrigger()
	{
		if (ready) {
			// Each jump restores the fast settings and restarts the 3-second slowDown timer.
			restoreSpeed ();
			CancelInvoke ("slowDown");
			Invoke ("slowDown", 3);
			rigidbody.velocity = new Vector3 (0, 20, 0);
			// Random.Range with ints excludes the upper bound, so any clip in the list can be
			// picked; an empty list throws.
			audio.PlayOneShot(jumpEffectSounds[Random.Range(0, jumpEffectSounds.Count)]);
			playAnimation("Jump");
			playAnimation("Hover");
			effectsControl.playJumpSmoke(transform.position + new Vector3(-0.4f, 0, 0));
		}
	}

	public virtual void onAttackTrigger()
	{
		StartCoroutine(attack());
	}

	public virtual void enteredRange()
	{
		inRange = true;
	}

	public virtual void exitedRange()
	{
		inRange = false;
	}

	public virtual void slowDown() {
		// Reschedules itself every 2 seconds until the boss is 5 local units right of runAwayHitX:
		// with runAwayHitX 10, it slows once x reaches 15.
		if (transform.localPosition.x >= runAwayHitX + 5) {
			speed = 3;
			minDistance = 8;
		} else {
			Invoke ("slowDown", 2);
		}
	}

	public virtual void restoreSpeed() {
		speed = 4;
		minDistance = 11;
	}

	public virtual IEnumerator attack()
	{
		if (!ready) {
			yield break;
		}
		attacking = true;
		(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentSteadyAnimation);
		audio.PlayOneShot(jumpEffectSounds[Random.Range(0, jumpEffectSounds.Count)]);
		playAnimation("Jump");
		rigidbody.velocity = new Vector3 (0, 12, 0);
		yield return new WaitForSeconds (0.3f);
		// Zero velocity with gravity off holds the boss at the height reached after 0.3 seconds of
		// rising at 12, for the 0.6-second air attack.
		rigidbody.velocity = new Vector3 (0, 0, 0);
		rigidbody.useGravity = false;
		audio.PlayOneShot(guitarSound);
		playAnimation("Air Attack");
		yield return new WaitForSeconds (0.6f);
		effectsControl.playBenjaminNoteAttack(transform.position);
		attacking = false;
		rigidbody.useGravity = true;
		playAnimation("Hover");
	}

	public virtual IEnumerator BenjaminSequence()
	{
		audio.PlayOneShot (spinSound);
		// Hover and Enter are played and stopped directly on boneAnimation, bypassing
		// playAnimation's bookkeeping.
		boneAnimation.Play("Hover");
		Vector3 localPosition = transform.localPosition;
		localPosition.y = 32;
		transform.localPosition = localPosition;
		var bossLife = GameObject.Find("BossLife");
		bossLife.transform.localScale = new Vector3(1, 1, 1);
		// HOTween moves localPosition by (-12, -8, 0) relative to where it starts, so from y 32 it
		// ends at y 24, over 1 second with a cubic ease-in on the physics step.
		HOTween.To (transform, 1, new TweenParms().Prop ("localPosition", new Vector3 (-12, -8, 0), true).Ease (EaseType.EaseInCubic).UpdateType (UpdateType.FixedUpdate));
		yield return new WaitForSeconds (1);
		rigidbody.useGravity = true;
		boneAnimation.Stop("Hover");
		boneAnimation.Play("Enter");
		audio.PlayOneShot (landingSound);
		effectsControl.playLandSmoke (transform.position + new Vector3 (-0.7f, -0.7f, 0));
		yield return new WaitForSeconds (0.2f);
		audio.PlayOneShot (guitarLandSound);
		yield return new WaitForSeconds (0.7f);
		// Taunt is the first recorded loop; while it is set, hits take the Bonk branch of onHit
		// until startStep(2) switches to Run Cycle.
		playAnimation ("Taunt");
		audio.PlayOneShot (fistsSound);
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot (fistsSound);
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot (fistsSound);
		yield return new WaitForSeconds(0.5f);
	}

	public virtual void setOnHitCallback(Boo.Lang.ICallable callback)
	{
		onHitCallback = callback;
	}

	public virtual void startStep(int step)
	{
		// Step 1 gives the body collisions and gravity without enabling hits or movement; step 2
		// also sets canHit and ready, clears any event animation and replaces Bonk with Run Cycle.
		// Other step values do nothing.
		if (step == 1) {
			collider.enabled = true;
			onGround = true;
			rigidbody.useGravity = true;
		}
		if (step == 2) {
			canHit = true;
			collider.enabled = true;
			onGround = true;
			rigidbody.useGravity = true;
			ready = true;
			currentEventAnimation = null;
			(benjaminBody.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop("Bonk");
			playAnimation("Run Cycle");
		}
	}
	
	/// <summary>
	/// Start calls Main first, before the first event animation; without it the priority lookups
	/// fail.
	/// </summary>
	public void Main()
	{
		// Higher numbers win in playAnimation, so KO at 7 cannot be replaced by another event
		// animation.
		animationPriority["Jump"] = 1;
		animationPriority["Land"] = 2;
		animationPriority["Enter"] = 3;
		animationPriority["Bonk"] = 4;
		animationPriority["Air Attack"] = 5;
		animationPriority["DMG"] = 6;
		animationPriority["KO"] = 7;
	}

}
