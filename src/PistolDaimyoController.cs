/*
 * Runs a boss that is built from an animation prefab, enters the screen, and then loops through
 * attack behaviours. Once startBehaviors sets started, Update launches nextBehavior whenever
 * currentBehavior is empty, and each behaviour clears it through behaviorCallback after its waits.
 * Every body animation goes through playAnimation, which keeps a looping steady animation apart
 * from one-shot event animations ranked by priority. Animation trigger tags fire the cannonballs
 * or end an event animation. Limb hits and special attacks damage the boss through the scene
 * controller, and playDeath sets dead, which the coroutines check after each wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class PistolDaimyoController : MonoBehaviour {
	/// <summary>
	/// Ranks event animations: a request only interrupts a running event animation whose rank is
	/// lower; Main fills it.
	/// </summary>
	private Dictionary<string, int> animationPriority = new Dictionary<string, int> ();

	public Transform pistolDaimyoAnimationTransform;
	private Transform pistolDaimyoBody;

	public Transform cannonball;
	public Transform cannonballLarge;

	public Transform crowHolderTemplate;

	private Transform crow1;
	private Transform crow2;
	private Transform crow3;

	/// <summary>
	/// currentEventAnimation is the one-shot playing now, cleared by an "End" trigger;
	/// currentSteadyAnimation is the loop resumed afterwards.
	/// </summary>
	private string currentEventAnimation;
	private string currentSteadyAnimation;

	private EffectsManagerControl effectsControl;

	private Transform movementWrapper;

	public AudioClip cannonBallNormalSound;
	public AudioClip cannonBallLargeSound;

	private GameSceneController gameControl;

	private bool dead;
	private bool started;

	/// <summary>
	/// behaviorIndex picks the next behaviour; a non-empty currentBehavior blocks Update from
	/// starting another.
	/// </summary>
	private int behaviorIndex;
	private string currentBehavior;

	private PlayerControl playerControl;


	public void Start () {
		// Fills the priority table before any hit can request "DMG" and compare ranks.
		Main();
		pistolDaimyoBody = Instantiate (pistolDaimyoAnimationTransform) as Transform;
		pistolDaimyoBody.parent = transform;
		pistolDaimyoBody.localPosition = new Vector3 (0, 0, 0);

        ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).RegisterUserTriggerDelegate(new SmoothMoves.UserTriggerDelegate(onAnimEvent));

		playAnimation ("Idle");

		effectsControl = (EffectsManagerControl)GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
		gameControl 	= (GameSceneController)GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController));
		playerControl 	= (PlayerControl)GameObject.FindWithTag("Player").GetComponent(typeof(PlayerControl));

		movementWrapper = transform.parent;

		// Lets the player's special-attack raycasts hit this boss's collider.
		playerControl.triggerToRaycastOnSpecialAttack.Add((Collider)GetComponent(typeof(Collider)));
	}

	public void OnTriggerEnter(Collider collider) {
		if (!started) return;

		// Drops everything from the first '(' on, so "Fist(Clone)" becomes "Fist".
		string limbNameString = collider.gameObject.name.Split('(')[0];

		// && binds tighter than ||, so a fist or foot counts only if it hasn't hit yet and is
		// attacking forward, while any "Face" contact always counts.
		if ((limbNameString.Contains("Fist") || limbNameString.Contains("Foot")) && 
		    (!((BravomanLimbControl) collider.GetComponent(typeof(BravomanLimbControl))).didHit && 
		    ((BravomanLimbControl) collider.gameObject.GetComponent(typeof(BravomanLimbControl))).isAttackingForward()) ||
		    limbNameString == "Face" )
			{
			// Flagging the limb keeps one swing from damaging more than once.
			if (limbNameString != "Face") 
                ((BravomanLimbControl) collider.GetComponent(typeof(BravomanLimbControl))).didHit = true;

			effectsControl.playImpact(transform.position);
			gameControl.damageBoss(playerControl.bossAttackDamage);
			playAnimation("DMG");
		}
	}

	public void ResetLayer() {
		gameObject.layer = 25;
	}

	public void OnSpecialHit() {
        // The layer swap to 24 and its two-second reset happen even before started is set.
        gameObject.layer = 24;
		Invoke ("ResetLayer", 2f);
		
		if (!started) return;
		
		gameControl.damageBoss(playerControl.specialBossDamage);
		playAnimation("DMG");
		effectsControl.playImpact(transform.position);
	}

	public void enter() {
        ((transform.Find("HoverLoopSound")).audio).Play ();
		// The legacy Animation on this object moves it, while the bone animation on the body child
		// poses it.
		animation.Play ("PistolDaimyoEnterScreen");
		((PistolDaimyoMovementAreaControl)GameObject.Find("PistolDaimyo MovementArea").GetComponent(typeof(PistolDaimyoMovementAreaControl))).activate();

		var bossLifeObject = GameObject.Find ("BossLife");
        bossLifeObject.transform.localScale = new Vector3 (1,1,1);

		buildCrows ();
	}

	public void Update() {
		// Runs every frame, but only starts a coroutine when none is marked running, so behaviours
		// never overlap.
		if (started && string.IsNullOrEmpty(this.currentBehavior) && !dead) {
		    StartCoroutine_Auto(nextBehavior());
		}
	}
	
	public void startBehaviors() {
	    started = true;
	}

	public void behaviorCallback() {
	    this.currentBehavior = null;
	}

	/// <summary>
	/// Idle-type names only become the steady loop and play at once if no event animation is
	/// running. Other names play if none is running or they outrank the current one: with "ATK" (2)
	/// running, "DMG" (6) stops it and the steady loop, while "ATK" requested during "DMG" is
	/// ignored.
	/// </summary>
	private void playAnimation(string name) {
	    if (name == "Idle" || name == "Crow CMD Idle") {
	        if (string.IsNullOrEmpty(currentEventAnimation)) {
	            if (!string.IsNullOrEmpty(currentSteadyAnimation)) {
	                ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentSteadyAnimation);
	            }
	            ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(name);
	        }
	        currentSteadyAnimation = name;
	            
	    } else if (string.IsNullOrEmpty(currentEventAnimation) || (animationPriority[currentEventAnimation] < animationPriority[name])) {
	        if (!string.IsNullOrEmpty(currentEventAnimation)) {
	            ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentEventAnimation);
	        }
	        if (!string.IsNullOrEmpty(currentSteadyAnimation)) {
	            ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentSteadyAnimation);
	        }
            currentEventAnimation = name;
            ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(name);    
	    }	    
	}

	/// <summary>
	/// Tags are set on the bone animation clips; "End" restores the remembered steady loop.
	/// </summary>
	private void onAnimEvent(SmoothMoves.UserTriggerEvent trigger) {
	    if (trigger.tag == "FireLarge") {
	        doFireLarge();
	    } else if (trigger.tag == "Fire") {
            doFire();
	    } else if (trigger.tag == "End" && !string.IsNullOrEmpty(currentEventAnimation)) {
	        currentEventAnimation = null;
	        ((SmoothMoves.BoneAnimation) pistolDaimyoBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(currentSteadyAnimation);
	    }
	}

	public void swoopAttack() {
		animation.Play ("PistolDaimyoSwoopAnimation");
	}

	public void fireCannonball() {
		audio.PlayOneShot(cannonBallNormalSound);
	    playAnimation ("ATK");
	}
	
	public void fireCannonballLarge() {
		audio.PlayOneShot(cannonBallLargeSound);
	    playAnimation ("Heavy ATK");
	}

	public void flyLeftRight() {
		animation.Play("PistolDaimyoFlyLeftRight");
	}

	public void doFireLarge() {
		var ball = Instantiate(cannonballLarge) as Transform;
		// Parenting to the grandparent keeps the ball from following this object or its movement
		// wrapper.
		ball.transform.parent = transform.parent.parent;
		// Subtracting (0,-1,0) spawns the ball one unit above the boss.
		ball.position = transform.position - new Vector3(0, -1, 0);
		// Flies left and upward; doFire uses (-13,-2,0) to fly left and slightly down.
		ball.rigidbody.velocity = new Vector3(-13, 5, 0);
	}

	public void doFire() {
		var ball = Instantiate(cannonball) as Transform;
		ball.transform.parent = transform.parent.parent;
		ball.position = transform.position - new Vector3(0, -1, 0);
		ball.rigidbody.velocity = new Vector3(-13, -2, 0);
	}

	/// <summary>
	/// Runs one behaviour chosen by behaviorIndex and checks dead after waits so a killed boss
	/// stops mid-sequence.
	/// </summary>
	public IEnumerator nextBehavior() {
		if (dead) yield break;

		var index = behaviorIndex;

		// Five large shots spaced by waits of 0.1, 1.1, 2, 1.1, 1.1 and 0.4 seconds, about 5.8
		// seconds in all.
		if (index == 0) {
			print("Fly left right");

			currentBehavior = "FlyLeftRight";
			flyLeftRight();
			yield return new WaitForSeconds(0.1f);
			if (dead) yield break;

			fireCannonballLarge();
			yield return new WaitForSeconds(1.1f);
			if (dead) yield break;

			fireCannonballLarge();
			yield return new WaitForSeconds(2f);
			if (dead) yield break;

			fireCannonballLarge();
			yield return new WaitForSeconds(1.1f);
			if (dead) yield break;

			fireCannonballLarge();
			yield return new WaitForSeconds(1.1f);
			if (dead) yield break;

			fireCannonballLarge();
			yield return new WaitForSeconds(0.4f);

			behaviorCallback ();
		} else if (index == 1) {
			currentBehavior = "summon";
			// The 7-second wait outlasts summonCrows, whose waits add up to 0.7+0.5+0.5+3+1+1 =
			// 6.7 seconds.
			StartCoroutine_Auto(summonCrows());
			yield return new WaitForSeconds(7f);

			behaviorCallback ();
		} else if (index == 2) {
			currentBehavior = "cannonball";
			fireCannonball ();
			yield return new WaitForSeconds(3f);

			behaviorCallback ();
		} else if (index == 3) {
			currentBehavior = "cannonballLarge";
			fireCannonballLarge ();
			yield return new WaitForSeconds(3f);

			behaviorCallback ();
		} else if (index == 4) {
			currentBehavior = "swoop";
			swoopAttack ();
			yield return new WaitForSeconds(0.4f);
			if (dead) yield break;

			fireCannonball ();
			yield return new WaitForSeconds(0.4f);
			if (dead) yield break;

			fireCannonball ();
			yield return new WaitForSeconds(3f);

			behaviorCallback ();
		}

		// Steps through 0, 1, 2, 3, then wraps back to 0.
		behaviorIndex++;

		if (behaviorIndex == 4)
			behaviorIndex = 0;
	}

	/// <summary>
	/// Stops the legacy movement animation and hands the body to physics so it falls.
	/// </summary>
	public void playDeath() {
		dead = true;

		animation.Stop ();
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		CancelInvoke ("summonCrow");

	    playAnimation("Death");

		// Unity's bool conversion skips crows that are null or destroyed.
		if (crow1) ((CrowDemonControl)crow1.GetComponent(typeof(CrowDemonControl))).playDeath();
		if (crow2) ((CrowDemonControl)crow2.GetComponent(typeof(CrowDemonControl))).playDeath();
		if (crow3) ((CrowDemonControl)crow3.GetComponent(typeof(CrowDemonControl))).playDeath();
	}

	private int killedCrowCount;

	public void onCrowPunched() {
		killedCrowCount++;
		// Equality means the achievement is incremented only on the 30th punched crow.
		if (killedCrowCount == 30) Achievements.increment ("punch_30_crows_one_fight_with_Pistol_Daiymo", 1);
	}

	/// <summary>
	/// Places the three crows at x offsets 0, -2 and -4 under this object's parent and freezes the
	/// spawn move while they appear. After 3 seconds it launches each living crow one second apart,
	/// then lets the spawn move resume.
	/// </summary>
	public IEnumerator summonCrows() {
		animation.Play ("MoveToCrowSpawn");

		yield return new WaitForSeconds (0.7f);
		if (dead) yield break;

		((CrowDemonControl)crow1.GetComponent(typeof(CrowDemonControl))).reset();
		crow1.parent = transform.parent;
		crow1.localPosition = new Vector3 (0, 1, 0);
		yield return new WaitForSeconds (0.5f);

		if (dead) yield break;

		((CrowDemonControl)crow2.GetComponent(typeof(CrowDemonControl))).reset();
		crow2.parent = transform.parent;
		crow2.localPosition = new Vector3 (-2, 1, 0);
		// Speed 0 holds the spawn pose until speed is set back to 1 at the end.
		animation ["MoveToCrowSpawn"].speed = 0;
		yield return new WaitForSeconds (0.5f);

		if (dead) yield break;
		((CrowDemonControl)crow3.GetComponent(typeof(CrowDemonControl))).reset();
		crow3.parent = transform.parent;
		crow3.localPosition = new Vector3 (-4, 1, 0);
		yield return new WaitForSeconds (3f);
		
		if (dead) yield break;

		GameObject holder;

		if (!((CrowDemonControl)crow1.GetComponent(typeof(CrowDemonControl))).dead) {
			
			holder = null;
			// A fresh holder at the boss's position gives the crow's path animation a starting
			// point that is detached from the boss.
			holder = new GameObject();
			holder.transform.position = transform.position;
			crow1.parent = holder.transform;
			((SmoothMoves.BoneAnimation)crow1.GetChild(0).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Divebomb Start");
			crow1.animation.Play("Crow1Animation");
			((CrowDemonControl)crow1.GetComponent(typeof(CrowDemonControl))).Attack();
			
		}
		yield return new WaitForSeconds(1f);
		
		if (dead) yield break;
		
		if (!((CrowDemonControl)crow2.GetComponent(typeof(CrowDemonControl))).dead) {
			
			holder = new GameObject();
			holder.transform.position = transform.position;
			crow2.parent = holder.transform;
			((SmoothMoves.BoneAnimation)crow2.GetChild(0).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Divebomb Start");
			crow2.animation.Play("Crow2Animation");
			((CrowDemonControl)crow2.GetComponent(typeof(CrowDemonControl))).Attack();
			
		}
		yield return new WaitForSeconds(1f);
		
		if (dead) yield break;
		
		if (!((CrowDemonControl)crow3.GetComponent(typeof(CrowDemonControl))).dead) {
			
			holder = new GameObject();
			holder.transform.position = transform.position;
			crow3.parent = holder.transform;
			((SmoothMoves.BoneAnimation)crow3.GetChild(0).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Divebomb Start");
			crow3.animation.Play("Crow3Animation");
			((CrowDemonControl)crow3.GetComponent(typeof(CrowDemonControl))).Attack();
			
		}

		animation ["MoveToCrowSpawn"].speed = 1;
	}

	/// <summary>
	/// summonCrows needs these three instances, so enter must run before that behaviour.
	/// </summary>
	public void buildCrows() {
		crow1 = Instantiate (crowHolderTemplate) as Transform;
		crow1.parent = transform.parent;

		crow2 = Instantiate (crowHolderTemplate) as Transform;
		crow2.parent = transform.parent;

		crow3 = Instantiate (crowHolderTemplate) as Transform;
		crow3.parent = transform.parent;
	}

	public void onEntered() {
	}

	/// <summary>
	/// "Idle" and "Crow CMD Idle" are left out because playAnimation treats them as steady loops.
	/// </summary>
	public void Main() {
		animationPriority["Move Forward"] = 0;
		animationPriority["Move Backward"] = 1;
		animationPriority["ATK"] = 2;
		animationPriority["Heavy ATK"] = 3;
		animationPriority["Crow CMD Start"] = 4;
		animationPriority["Crow CMD GO"] = 5;
		animationPriority["DMG"] = 6;
		animationPriority["Death"] = 7;
	}
}
