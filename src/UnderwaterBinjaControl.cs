/*
 * Drives one pooled underwater enemy of four kinds: Default, Torpedo, Mine and Cannon. OnSpawned
 * resets its health, velocity and idle animation for its kind. FixedUpdate keeps it from falling
 * behind the player and starts random lane tweens, and LateUpdate fades it by distance and
 * despawns it once it is more than 30 units ahead of the player. Hits from player torpedoes go
 * through OnCollisionEnter, which lowers hp; at zero the enemy either explodes or, for a Mine,
 * plays Seperation, whose user trigger in onAnimEvent finishes the despawn. Awake caches the scene
 * objects that all later methods use, so those objects must exist when the enemy is created.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;

[System.Serializable]
public class UnderwaterBinjaControl : MonoBehaviour {

	/// <summary>
	/// Priority of each event animation. playAnimation lets a new event replace the current one
	/// only when its value is strictly higher, so "DMG" (3) cuts off "Bump" (0) but not the
	/// reverse. Every event name passed to playAnimation needs an entry here.
	/// </summary>
	private Dictionary<string, int> animationPriority = new Dictionary<string, int>();
	/// <summary>
	/// The event animation now playing, or null. While it is set, idle requests are remembered but
	/// not played.
	/// </summary>
	private string currentEventAnimation = null;
	/// <summary>
	/// The last requested idle loop, which onAnimEvent resumes after an event animation ends.
	/// </summary>
	private string currentSteadyAnimation = null;
	private UnderwaterEffectsController effectsControl;
	public Transform binjaPartsPrefab;
	public Transform enemyTorpedoPrefab;
	public SwimmerBinjaType swimmerBinjaType = SwimmerBinjaType.Default;
	private Transform playerTransform;
	private UnderwaterGameControl gameControl;
	public AudioClip mineSlipSound;
	
	/// <summary>
	/// Hits left from player torpedoes; OnSpawned sets it for each kind.
	/// </summary>
	private int hp;
	private Sequence tweenSeq;
	/// <summary>
	/// True while a lane-change tween runs, so FixedUpdate starts no second one; laneSwtichDone
	/// clears it.
	/// </summary>
	private bool laneSwitching = false;
	/// <summary>
	/// Velocity held during a pause; Pause(false) puts it back.
	/// </summary>
	public Vector3 savedVelocity;

	/// <summary>
	/// Fills the event-animation priorities; Main is not a Unity callback, so Awake calls it first:
	/// playAnimation's dictionary lookups depend on it.
	/// </summary>
	void Main() {
		animationPriority["Bump"] = 0;
		animationPriority["Bump Cannon"] = 1;
		animationPriority["Cannon Fire"] = 2;
		animationPriority["DMG"] = 3;
		animationPriority["DMG Cannon"] = 4;
		animationPriority["Seperation"] = 5;
	}
	
	void Awake() {
		Main();
		// Scene objects are found by name, and onAnimEvent is hooked to the bone animation's user
		// triggers.
		effectsControl = GameObject.Find("EffectsPool").GetComponent(typeof(UnderwaterEffectsController)) as UnderwaterEffectsController;
		playerTransform = GameObject.Find("Player").transform;
		(transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).RegisterUserTriggerDelegate(onAnimEvent);
		gameControl = GameObject.Find("GameSceneManager").GetComponent(typeof(UnderwaterGameControl)) as UnderwaterGameControl;
	}
	
	
	void Start() { }
	
	/// <summary>
	/// Runs each time the pool hands this enemy out, so every per-life value is reset here rather
	/// than in Start.
	/// </summary>
	void  OnSpawned() {
		currentEventAnimation = null;
		// The old yoyo tween is killed so it does not keep moving a reused object.
		if (tweenSeq != null) tweenSeq.Kill();

		// The x velocity is zeroed first, so Default keeps 0 while the other kinds set their own.
		Vector3 velocity = rigidbody.velocity;
		velocity.x = 0;
		rigidbody.velocity = velocity;
		
		if (swimmerBinjaType == SwimmerBinjaType.Default) {
			hp = 2;
			playAnimation("Idle");
		}
		else if (swimmerBinjaType == SwimmerBinjaType.Torpedo) {
			hp = 1;
			velocity = rigidbody.velocity;
			// The Torpedo kind drifts at minus half the player's x speed, e.g. a player at 10
			// gives -5.
			velocity.x = -playerTransform.rigidbody.velocity.x* 0.5f;
			rigidbody.velocity = velocity;
			playAnimation("Idle");

			// Twenty yoyo loops of 1 s each bob it between its spawn height and 3 units lower.
			tweenSeq = new Sequence(new SequenceParms().Loops(20, LoopType.Yoyo));
            tweenSeq.Append(HOTween.To(transform, 1f, "localPosition", new PlugVector3Y(transform.localPosition.y -3)));
            tweenSeq.Play();

			
		}
		else if (swimmerBinjaType == SwimmerBinjaType.Mine) {
			hp = 3;
			velocity = rigidbody.velocity;
			velocity.x = -5;
			rigidbody.velocity = velocity;
			playAnimation("Idle");
		}
		else if (swimmerBinjaType == SwimmerBinjaType.Cannon) {
			hp = 2;
			velocity = rigidbody.velocity;
			velocity.x = -2;
			rigidbody.velocity = velocity;
			playAnimation("Idle Cannon");
			// The first shot comes after 5 s, then one every 3 s. The repeat is cancelled on a
			// hit, on touching the player and on the off-screen despawn.
			InvokeRepeating("fireCannon", 5, 3);
		}
		
		// Scale is restored because DespawnEnemy shrinks it to zero, and the collider is
		// re-enabled because despawning turns it off.
		transform.localScale = new Vector3(-1, 1, 1);
		collider.enabled = true;

		// The object is switched off here and switched back on by flickerWorkAround through a
		// zero-delay Invoke.
		gameObject.SetActive(false);
		Invoke("flickerWorkAround", 0);
	}
	
	public void flickerWorkAround() {
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Pausing pauses the bobbing tween and saves and zeroes the velocity; unpausing restores both.
	/// </summary>
	public void Pause(bool pause) {
		if (tweenSeq!=null) if (pause) tweenSeq.Pause();
		else tweenSeq.Play();

		if (pause) {
			savedVelocity = rigidbody.velocity;
			rigidbody.velocity = Vector3.zero;
		}
		else {
			rigidbody.velocity = savedVelocity;
		}
	}

	void FixedUpdate() {
		if (gameControl.GetPaused()) return;

		// This is the closing speed on x. When the player is faster, local x moves forward by the
		// gap: a player at 10 and an enemy at -2 give 12 × deltaTime per step, so the enemy's net
		// x speed matches the player's.
		var velDif = playerTransform.rigidbody.velocity.x - transform.transform.rigidbody.velocity.x;
		
		if (velDif>0) {
			Vector3 localPosition = transform.localPosition;
			localPosition.x = transform.localPosition.x + velDif*Time.deltaTime;
			transform.localPosition = localPosition;
		}


		if (!laneSwitching) {
			// rnd spans 1 to 999, so rnd<10 fires on about 0.9% of fixed steps for Default and
			// rnd<30 on about 2.9% for Cannon.
			int rnd = UnityEngine.Random.Range(1,1000);
			float switchDir = 0f;
			Sequence seq = null;

			if (this.swimmerBinjaType == SwimmerBinjaType.Default && rnd<10) {
				seq = new Sequence(new SequenceParms().OnComplete(laneSwtichDone));
				// Default goes up or down with equal odds; the tween moves it 3 units over 1 s.
				if (Random.Range(0,2)==0) switchDir = -1;
				else switchDir = 1;
				seq.Append(HOTween.To(transform, 1, "localPosition", new PlugVector3Y(transform.localPosition.y + 3 * switchDir)));
				seq.Play();

				laneSwitching = true;
			}
			else if (this.swimmerBinjaType == SwimmerBinjaType.Cannon && rnd<30) {
				// Cannon steers toward the height of the player's parent and moves only when more
				// than 1 unit away; inside that band no tween starts.
				if (transform.localPosition.y > playerTransform.parent.localPosition.y + 1) switchDir = -1;
				else if (transform.localPosition.y < playerTransform.parent.localPosition.y - 1) switchDir = 1;
				else switchDir = 0;

				if (switchDir!=0) {
					seq = new Sequence(new SequenceParms().OnComplete(laneSwtichDone));
					seq.Append(HOTween.To(transform, 1, "localPosition", new PlugVector3Y(transform.localPosition.y + 3 * switchDir)));
					seq.Play();

					laneSwitching = true;
				}
				
			}
		}
		
	}
	
	void laneSwtichDone() {
		laneSwitching = false;
	}
	
	/// <summary>
	/// Only the name "Player" is handled. Default is pushed back at the player's own x speed and
	/// Cannon at 2 faster, and each plays its bump animation.
	/// </summary>
	void DistanceTrigger(string name) {
		if (name == "Player") {
			if (swimmerBinjaType == SwimmerBinjaType.Default) {
				playAnimation("Bump");
				Vector3 velocity = rigidbody.velocity;
				velocity.x = -playerTransform.rigidbody.velocity.x;
				rigidbody.velocity = velocity;
			}
			else if (swimmerBinjaType == SwimmerBinjaType.Cannon) {
				playAnimation("Bump Cannon");
				Vector3 velocity = rigidbody.velocity;
				velocity.x = -playerTransform.rigidbody.velocity.x - 2;
				rigidbody.velocity = velocity;
			}
		}
	}
	
	void LateUpdate() {//use to fade out the enemies
		// Once the enemy is more than 30 units ahead of the player in local x it goes back to the
		// pool. The cannon timer is cancelled first so the pooled copy does not fire.
		if (transform.localPosition.x > playerTransform.localPosition.x + 30) {
			CancelInvoke("fireCannon");
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
			return;
		}
		var dist = Vector3.Distance(playerTransform.position, transform.position);
		if (dist > 5) {
			// Beyond 5 units alpha falls off linearly: 0.025 × (60 − dist) is 1 at 20 and 0.5 at
			// 40. Red and green use 0.015 × (60 − dist) + 0.1, which is 0.7 at 20. Blue is left
			// untouched.
			float alpha = 0.025f * (60 - dist); 
			float brightness = 0.015f * (60 - dist) + 0.1f;
			var color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
			
			if (brightness > 1) brightness = 1;
			color = renderer.material.color;
			color.r = brightness;
			renderer.material.color = color;
			
			color = renderer.material.color;
			color.g = brightness;
			renderer.material.color = color;	
		}
	}

	void fireCannon() {
		if (gameControl.GetPaused()) return;

		var dist = Vector3.Distance(playerTransform.position, transform.position);
		// No shot is fired when the player is within 10 units.
		if (dist < 10) return;

		var newTransform = PoolManager.Pools["UnderwaterObjects"].Spawn(enemyTorpedoPrefab);
		(newTransform.GetComponent(typeof(TorpedoControl)) as TorpedoControl).torpedoType = TorpedoType.Enemy;
		// The torpedo is parented to the player's grandparent, placed 5 units ahead and 0.4 up in
		// that local space, and sent off at 10 on x.
		newTransform.transform.parent = playerTransform.parent.parent;
		newTransform.transform.position = transform.position;
		Vector3 localPosition = newTransform.transform.localPosition;
		localPosition.x += 5;
		localPosition.y += 0.4f;
		newTransform.transform.localPosition = localPosition;
		playAnimation("Cannon Fire");
		newTransform.rigidbody.velocity = new Vector3(10, 0, 0);
	}


	/// <summary>
	/// Idle names are steady loops. One plays at once only when no event animation runs; otherwise
	/// it is stored for onAnimEvent to resume. Every other name is an event animation, and a
	/// request whose priority is lower than or equal to the current one's is dropped.
	/// </summary>
	public void playAnimation(string name) {
		if (name == "Idle Cannon" || name == "Idle") {
			if (string.IsNullOrEmpty(currentEventAnimation)) {
				if(!string.IsNullOrEmpty(currentSteadyAnimation)) (transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Stop(currentSteadyAnimation);
				(transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Play(name);
			}
			currentSteadyAnimation = name;
		}
		else if (string.IsNullOrEmpty(currentEventAnimation) || animationPriority[currentEventAnimation] < animationPriority[name]) {
			if (!string.IsNullOrEmpty(currentEventAnimation)) (transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Stop(currentEventAnimation);

			currentEventAnimation = name;
			(transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Play(name);
		}
	}
	
	/// <summary>
	/// On any user trigger while an event animation runs, that animation stops. Seperation bursts
	/// explosions at the Top and Bottom bones and despawns the enemy; any other event hands back to
	/// the stored idle.
	/// </summary>
	private void onAnimEvent(SmoothMoves.UserTriggerEvent trigger) {
		if (!string.IsNullOrEmpty(currentEventAnimation)) {
			if (currentEventAnimation == "Seperation") {
				effectsControl.playBinjaExplosion((GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).GetBoneTransform("Top").position);
				effectsControl.playBinjaExplosion((GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).GetBoneTransform("Bottom").position);
				(transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Stop(currentEventAnimation);
				currentEventAnimation = null;
				DespawnEnemy();
			}
			else {
				(transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Stop(currentEventAnimation);
				currentEventAnimation = null;
				(transform.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).Play(currentSteadyAnimation);
			}
		}

	}
	
	void OnCollisionEnter(Collision other) {
		// Collisions are ignored while the object is inactive, e.g. while OnSpawned has it
		// switched off.
		if (!gameObject.activeInHierarchy) return;

		var torpedo = other.gameObject.GetComponent(typeof(TorpedoControl)) as TorpedoControl;
		if (torpedo != null && torpedo.torpedoType == TorpedoType.Player) {
			CancelInvoke("fireCannon");
			// The Torpedo kind plays no damage animation; with 1 hp, its first hit destroys it.
			if (swimmerBinjaType == SwimmerBinjaType.Default) {
				playAnimation("DMG");
			}
			else if (swimmerBinjaType == SwimmerBinjaType.Torpedo) {
			}
			else if (swimmerBinjaType == SwimmerBinjaType.Mine) {
				playAnimation("DMG");
			}
			else if (swimmerBinjaType == SwimmerBinjaType.Cannon) {
				playAnimation("DMG Cannon");
			}
			
			
			//play the DMG animation and count down
			hp = hp - 1;
			if (hp <= 0) {
				// A Mine with no hp left is not despawned here. Its collider goes off and
				// Seperation plays, and onAnimEvent despawns it on that animation's trigger.
				if (swimmerBinjaType == SwimmerBinjaType.Mine) {
					collider.enabled = false;
					audio.PlayOneShot(this.mineSlipSound);
					playAnimation("Seperation");
				}
				else {
					effectsControl.playBinjaExplosion(transform.position);
					DespawnEnemy();
				}
			}
			
		}
		else if (other.gameObject.name == "Player") {
			CancelInvoke("fireCannon");

			//destroy the enemy and play an effect
			effectsControl.playBinjaExplosion(transform.position);
			DespawnEnemy();
		}

	}
	
	/// <summary>
	/// Leaves a BinjaPartGroup at this spot whose SpawnParts scatters the pickups, then hides this
	/// enemy and returns it to the pool if it is still active.
	/// </summary>
	public void DespawnEnemy() {
		Transform parts = PoolManager.Pools["UnderwaterObjects"].Spawn(PoolManager.Pools["UnderwaterObjects"].prefabs["BinjaPartGroup"], transform.position, Quaternion.identity);
		(parts.GetComponent(typeof(UnderwaterBinjaPartsExplode)) as UnderwaterBinjaPartsExplode).SpawnParts();
		
		collider.enabled = false;
		transform.localScale = new Vector3(0, 0, 0);
		if(gameObject.activeInHierarchy) PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
	}
}
