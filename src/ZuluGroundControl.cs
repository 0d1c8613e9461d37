/*
 * Runs a multi-part boss that trails the player horizontally, attacks with a tentacle, and is
 * beaten by breaking its shells and body. Start builds the body, three nested hidden parts and the
 * tentacle, then registers collision and animation callbacks. Hits from the player arrive through
 * the collision callbacks or OnSpecialHit and all go through OnHit. OnHit chooses the outcome by
 * bone name: a stun, a knockout, revealing the core parts, or damage to the shared boss health.
 * The Recover methods then fold the parts away one after another through a shared bone field and
 * revive the body.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

[Serializable]
public class ZuluGroundControl : UnityEngine.MonoBehaviour {

public UnityEngine.Transform ZuluAnimationTransform;
public UnityEngine.Transform ZuluPartsTransform;

/// <summary>
/// Priority for each body animation, consulted by playBodyAnimation. A new event animation replaces
/// the current one only if its priority is equal or higher, so "revive" (7) overrides everything
/// and "ATK" (2) overrides only "ATK".
/// </summary>
private Dictionary<String, int> ZuluAnimationPriority = new Dictionary<String, int>();
private SmoothMoves.BoneAnimation boneAnim;

private UnityEngine.Transform ZuluBody;

private UnityEngine.Transform zuluCore1;
private UnityEngine.Transform zuluCore2;
private UnityEngine.Transform zuluEye;
private UnityEngine.Transform zuluTentacle;

/// <summary>
/// Name of the one-shot body animation now playing, or null while only the steady "idle" loop runs.
/// NextAttack starts a tentacle attack only while this is null.
/// </summary>
private String currentBodyEventAnimation;
private const String currentBodySteadyAnimation = "idle";

private GameSceneController gameControl;
private EffectsManagerControl effectsControl;

/// <summary>
/// True from the knockout until the "revive" animation fires its trigger. While it is true,
/// onAnimEvent keeps the body in "KO idle" and further knockouts are blocked.
/// </summary>
private bool isVulnerable = false;

private bool isFollowing = false;
private UnityEngine.Transform playerTransform;

/// <summary>
/// Knockout length in seconds: both the shell flash duration and the delay before Recover is
/// invoked.
/// </summary>
private const float knokbackTime = 10;

private const float lowerBodyStartingHP = 8;
/// <summary>
/// Counts body punches rather than damage, because each "lower body" hit subtracts exactly 1 from
/// it.
/// </summary>
private float lowerBodyHP = lowerBodyStartingHP;

private const float eyeStartingHP = 30;
private float eye1HP = eyeStartingHP;
private float eye2HP = eyeStartingHP;
private float eye3HP = eyeStartingHP;

/// <summary>
/// Number of shells currently at or below zero HP. OnHit increases it through CheckStun, and the
/// ResetEye methods lower it again.
/// </summary>
private int eyesOutCount = 0;

private int stunZuluCount = 0;

/// <summary>
/// Stays false until startBehaviors, so OnHit ignores any collision that happens while the boss is
/// entering.
/// </summary>
private bool canHit = false;

/// <summary>
/// Horizontal offset from the player that FixedUpdate keeps the boss at, 14 units to the player's
/// right by default.
/// </summary>
private float localCustomX = 14;
public virtual float CustomX {
    get{return this.localCustomX;}
    set {this.localCustomX = value;}
}

public Dictionary<UnityEngine.Collider, UnityEngine.Collider> skipColliders = new Dictionary<UnityEngine.Collider ,UnityEngine.Collider>();
 
public UnityEngine.AudioClip dmgSound;
public UnityEngine.AudioClip deathSound;

/// <summary>
/// Base playback speeds of the eyeball and core animations, cached in Start. PlayBackwardsFast
/// triples these speeds, and the Recover steps restore them afterwards.
/// </summary>
private float eyeCoreAnimSpeed;
private float core1AnimSpeed;

public virtual void Start () {
    gameControl = (GameSceneController)UnityEngine.Object.FindObjectOfType(typeof(GameSceneController));
    ZuluAnimationPriority[currentBodySteadyAnimation] = 1;
    ZuluAnimationPriority["ATK"] = 2;
    ZuluAnimationPriority["stun"] = 3;
    ZuluAnimationPriority["KO"] = 4;
    ZuluAnimationPriority["KO idle"] = 5;
    ZuluAnimationPriority["Stomach Punch"] = 6;
    ZuluAnimationPriority["revive"] = 7;
    
    // Setup body
    this.ZuluBody = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.ZuluAnimationTransform);
    // Zeroing the local position after parenting places the body exactly on this object's origin.
    this.ZuluBody.parent = transform;
    this.ZuluBody.localPosition = UnityEngine.Vector3.zero;
    // Render queues are ordered so that, from later to earlier, the tentacle (31000), body
    // (30000), core 1, core 2 and eye (27000) are drawn.
    this.ZuluBody.renderer.material.renderQueue = 30000;
    
    // setup core 1
    this.zuluCore1 = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.ZuluPartsTransform);
    // The parts form a chain: core 1 hangs on the body's "main body" bone, core 2 on core 1's
    // "core 3" bone, and the eye on core 2's "core 3" bone. Each part follows the animation of the
    // part above it, so this build order must be kept.
    this.zuluCore1.parent = this.ZuluBody.GetComponent<SmoothMoves.BoneAnimation>().GetBoneTransform("main body");
    this.zuluCore1.localPosition = new UnityEngine.Vector3(-3.5f, -3.29f, 1);
    this.zuluCore1.Rotate(0, 0, 68);
    this.zuluCore1.gameObject.SetActive(false);
    this.zuluCore1.renderer.material.renderQueue = 29000;
    
    // setup core 2
    this.zuluCore2 = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.ZuluPartsTransform);
    this.zuluCore2.parent = this.zuluCore1.GetComponent<SmoothMoves.BoneAnimation>().GetBoneTransform("core 3");
    this.zuluCore2.localPosition = new UnityEngine.Vector3(-0.35f, 0.23f, 0.5f);
    this.zuluCore2.Rotate(0, 0, -286);
    this.zuluCore2.localScale = new UnityEngine.Vector3(0.6f, 0.6f, 1);
    this.zuluCore2.gameObject.SetActive(false);
    this.zuluCore2.renderer.material.renderQueue = 28000;
    
    // setup eye
    this.zuluEye = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.ZuluPartsTransform);
    this.zuluEye.parent = this.zuluCore2.GetComponent<SmoothMoves.BoneAnimation>().GetBoneTransform("core 3");
    this.zuluEye.Rotate(0, 0, -277);
    this.zuluEye.localPosition = new UnityEngine.Vector3(-1.02f, 0.17f, 0);
    this.zuluEye.gameObject.SetActive(false);
    this.zuluEye.renderer.material.renderQueue = 27000;
    // Only the eye gets the eye callback, so hits on it reach OnHit as "core 3" with a fixed
    // damage of 10.
    this.zuluEye.GetComponent<SmoothMoves.BoneAnimation>().RegisterColliderTriggerDelegate(onBoneEyeTriggerCollision);
    
    // setup tentacle
    this.zuluTentacle = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.ZuluPartsTransform);
    this.zuluTentacle.parent = this.ZuluBody;
    this.zuluTentacle.localPosition = new UnityEngine.Vector3(1.4f, 0, 0);
    this.zuluTentacle.gameObject.SetActive(false);
    this.zuluTentacle.renderer.material.renderQueue = 31000;
    this.zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().RegisterColliderTriggerDelegate(onBoneTentacleTriggerCollision);
    
    // Setup trigger
    boneAnim = this.ZuluBody.GetComponent<SmoothMoves.BoneAnimation>();
    boneAnim.RegisterColliderTriggerDelegate(onBoneTriggerCollision);
    // The user trigger fires onAnimEvent, which ends the current one-shot body animation.
    boneAnim.RegisterUserTriggerDelegate(onAnimEvent);
    
    playerTransform = ((PlayerControl)UnityEngine.Object.FindObjectOfType(typeof(PlayerControl))).transform;
    
    // Passing true includes inactive children, so the hidden cores, eye and tentacle are moved to
    // layer 25 as well.
    foreach (UnityEngine.Transform mTransform in this.GetComponentsInChildren(typeof(UnityEngine.Transform), true)) {
        mTransform.gameObject.layer = 25;// 25 = zulu layer
    }
    
    // Every collider of the boss, hidden ones included, is added to the player's
    // triggerToRaycastOnSpecialAttack list.
    foreach (UnityEngine.Collider mCollider in this.GetComponentsInChildren(typeof(UnityEngine.Collider), true)) {
        // Setup ignored collider
        playerTransform.GetComponent<PlayerControl>().triggerToRaycastOnSpecialAttack.Add(mCollider);
    }
    
    playerTransform.GetComponent<PlayerControl>().zuluGround = this;
    this.effectsControl = (EffectsManagerControl)UnityEngine.Object.FindObjectOfType(typeof(EffectsManagerControl));

    
    // Read after the parts are instantiated, because it needs their BoneAnimation components.
    eyeCoreAnimSpeed = zuluEye.GetComponent<SmoothMoves.BoneAnimation>().mAnimation["core eyeball"].speed;
    core1AnimSpeed = zuluCore1.GetComponent<SmoothMoves.BoneAnimation>().mAnimation["core 1"].speed;
}

/// <summary>
/// Makes FixedUpdate start trailing the player, switches the music and shows the boss life bar by
/// restoring its scale to one. The attack loop begins only when startBehaviors is called.
/// </summary>
public virtual void EnterOnScreen() {
    this.isFollowing = true;
    MusicControl.instance.playTrack("alpha-finalboss");
    
    UnityEngine.GameObject.Find("BossLife").transform.localScale = UnityEngine.Vector3.one;
}

public virtual void startBehaviors() {
    // NextAttack runs every 0.1 s after a 1 s delay.
    InvokeRepeating("NextAttack",1, 0.1f);
    // The condition reduces to: not in time trial, or difficulty other than 1. Only time trial at
    // difficulty 1 spawns no flyers.
    if (!gameControl.bossTimeTrialMode || (gameControl.bossTimeTrialMode && gameControl.bossBattleDifficulty != 1))
        Invoke("SpawnMiniZuluFlyers", 1);
    canHit = true;
}

/// <summary>
/// Sets how many flyers the game controller should spawn, asks it to spawn, then reschedules itself
/// 4 to 7 s later, so the spawning continues for the rest of the fight.
/// </summary>
protected virtual void SpawnMiniZuluFlyers() {
    if (gameControl.bossBattleDifficulty == 2) {
        // The integer Random.Range excludes its upper bound, so this gives 1 to 3 flyers, and the
        // branch below gives 2 to 5. In time trial at difficulty 1 the count is left unchanged.
        gameControl.binjasFlyersToSpawn = UnityEngine.Random.Range(1, 4);
    } else if (!gameControl.bossTimeTrialMode || gameControl.bossBattleDifficulty == 3) {
        gameControl.binjasFlyersToSpawn = UnityEngine.Random.Range(2, 6);
    }
        
    gameControl.SpawnBinjaFlyer();
    Invoke("SpawnMiniZuluFlyers", UnityEngine.Random.Range(4.0f , 7.0f));
}

private bool isAttacking = false;

protected virtual void NextAttack() {
    // Each tick that passes these checks has a 1 in 8 chance to attack, so once idle the boss
    // waits about 0.8 s on average.
    if (currentBodyEventAnimation== null && gameControl.getBossHealth() > 0 && !isAttacking) {
        int rnd =UnityEngine.Random.Range(0,8);
        // It is started by name so that StopAttack can stop it with
        // StopCoroutine("TentacleAttack").
        if (rnd == 0) StartCoroutine("TentacleAttack");
    }
}

private const float delayBetweenTentacles = 0.35f;

/// <summary>
/// Plays the body's "ATK" animation, waits 0.41 s, then shows the tentacle and runs one of four
/// random strike patterns before hiding it. isAttacking is cleared only 0.5 s after the tentacle
/// hides, which blocks NextAttack for that time.
/// </summary>
protected virtual IEnumerator TentacleAttack() {
    isAttacking =true;
    playBodyAnimation("ATK");
    
    yield return new UnityEngine.WaitForSeconds(0.41f);
    
    // Clears the rotation left by cases 2 and 3 of the previous attack.
    this.zuluTentacle.localEulerAngles = UnityEngine.Vector3.zero;
    this.zuluTentacle.gameObject.SetActive(true);
    
    int attackType = UnityEngine.Random.Range(0,4);
    
    switch (attackType)
    {
        // Cases 0 and 1 are two horizontal thrusts at heights -4 and 0, in opposite order. Each
        // thrust takes 0.46 s (0.36 s plus 0.1 s in TentacleAttackAt), and a 0.35 s pause
        // separates them.
        case 0: 
            StartCoroutine(TentacleAttackAt(20, -4, new PlugVector3X(0), new PlugVector3X(20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
            zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().Stop();
            yield return new UnityEngine.WaitForSeconds(delayBetweenTentacles);
            StartCoroutine(TentacleAttackAt(20, 0, new PlugVector3X(0), new PlugVector3X(20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
        break;
        case 1: 
            StartCoroutine(TentacleAttackAt(20, 0, new PlugVector3X(0), new PlugVector3X(20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
            zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().Stop();
            yield return new UnityEngine.WaitForSeconds(delayBetweenTentacles);
            StartCoroutine(TentacleAttackAt(20, -4, new PlugVector3X(0), new PlugVector3X(20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
        break;
        case 2: 
            // Case 2 turns the tentacle 270 degrees and strikes upward from y -20 to -9 four
            // times, at x -2, -5, -9 and -13. There is no pause between strikes.
            zuluTentacle.localEulerAngles = new UnityEngine.Vector3(0,0,270);
            StartCoroutine(TentacleAttackAt(-2, -20, new PlugVector3Y(-9), new PlugVector3Y(-20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
            
            StartCoroutine(TentacleAttackAt(-5, -20, new PlugVector3Y(-9), new PlugVector3Y(-20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
            
            StartCoroutine(TentacleAttackAt(-9, -20, new PlugVector3Y(-9), new PlugVector3Y(-20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
            
            StartCoroutine(TentacleAttackAt(-13, -20, new PlugVector3Y(-9), new PlugVector3Y(-20)));
            yield return new UnityEngine.WaitForSeconds(0.46f);
        break;
        
        // Case 3 makes two diagonal strikes at 40 and 20 degrees, tweening directly to fixed end
        // points instead of calling TentacleAttackAt.
        case 3:
        
            zuluTentacle.localPosition = new UnityEngine.Vector3(0,0,-5);
            zuluTentacle.localEulerAngles = new UnityEngine.Vector3(0,0,40);
            zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().Play("Tentacle ATK");
            yield return new UnityEngine.WaitForSeconds(0.36f);
            HOTween.To(zuluTentacle, 0.1f, "localPosition", new UnityEngine.Vector3(11.88483f,9.972565f,-5));
            yield return new UnityEngine.WaitForSeconds(0.1f);
            zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().Stop();
            yield return new UnityEngine.WaitForSeconds(delayBetweenTentacles);
            
            zuluTentacle.localPosition = new UnityEngine.Vector3(0,0,-5);
            zuluTentacle.localEulerAngles = new UnityEngine.Vector3(0,0,20);
            zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().Play("Tentacle ATK");
            yield return new UnityEngine.WaitForSeconds(0.36f);
            HOTween.To(zuluTentacle, 0.1f, "localPosition", new UnityEngine.Vector3(12.46977f,4.538628f,-5));
            yield return new UnityEngine.WaitForSeconds(0.1f);
        break;
    }
    
    zuluTentacle.gameObject.SetActive(false);
    yield return new UnityEngine.WaitForSeconds(0.5f);
    
    isAttacking = false;
}

/// <summary>
/// Called once per shell break. The stun plays only when the break count reaches exactly 2. A third
/// break does not stun again; if all three shells are down together, OnHit's knockout takes over
/// instead.
/// </summary>
private void CheckStun() {
    this.eyesOutCount++;
    if (eyesOutCount == 2) {
    
        stunZuluCount += 1;
        // The check uses ==, so the achievement increments once, on the tenth stun of this
        // component's life.
        if (stunZuluCount == 10)
        	Achievements.increment("Stun_Zulu_10_times", 1);
    
        StopAttack();
        // "stun" has priority 3, so it cuts off "ATK" but not "KO" or "revive".
        playBodyAnimation("stun");
        
    }
}

/// <summary>
/// Only the named coroutine is stopped. TentacleAttackAt runs started through an IEnumerator are
/// not stopped by this call.
/// </summary>
private void StopAttack() {
    zuluTentacle.gameObject.SetActive(false);
    isAttacking = false;
    StopCoroutine("TentacleAttack");
}

/// <summary>
/// Places the tentacle at (attackPosX, attackPosY, -5) and tweens localPosition with fromTween over
/// 0.1 s. It then plays "Tentacle ATK" and, 0.36 s later, tweens with toTween for 0.1 s. For
/// example, case 0 starts at x 20, moves in to x 0, then back to x 20.
/// </summary>
private IEnumerator TentacleAttackAt(float attackPosX, float attackPosY, Holoville.HOTween.Plugins.Core.ABSTweenPlugin fromTween, Holoville.HOTween.Plugins.Core.ABSTweenPlugin toTween ) {
    zuluTentacle.localPosition = new UnityEngine.Vector3(attackPosX,attackPosY,-5);
    HOTween.To(zuluTentacle, 0.1f, "localPosition", fromTween);
    zuluTentacle.GetComponent<SmoothMoves.BoneAnimation>().Play("Tentacle ATK");
    yield return new UnityEngine.WaitForSeconds(0.36f);
    HOTween.To(zuluTentacle, 0.1f, "localPosition", toTween);
    yield return new UnityEngine.WaitForSeconds(0.1f);
}

private float TentacleLastHitTime = 0.0f;
public virtual void onBoneTentacleTriggerCollision(SmoothMoves.ColliderTriggerEvent collisionEvent) {
    if (gameControl.getBossHealth() <= 0) return;
    // Allows at most one player hit per 0.4 s. After a hit at time 10.0 s, contacts before 10.4 s
    // are ignored.
    if (TentacleLastHitTime + 0.4f > UnityEngine.Time.time) return;
    
    if (collisionEvent.triggerType == SmoothMoves.ColliderTriggerEvent.TRIGGER_TYPE.OnTriggerEnter) {
        if (collisionEvent.otherCollider.gameObject.CompareTag ("Player")) {
            collisionEvent.otherCollider.gameObject.GetComponent<PlayerControl>().onHit(this);
            TentacleLastHitTime = UnityEngine.Time.time;
        }
    }
}

// Bone collision hits: EVENT/FRAME BASED ANIMATION
// To use this method you need to do these steps:
// 1) On your bone animation, add a new even trigger to the frame where you want to check for collisions.
// 2) On that trigger, specify what bone(s) this trigger will fire on. (Check the syntax documentation about advance bone syntax.
// 3) On the same trigger, set this callback to fire whenever there's a collision.
// Since this only targets certain bones in a certain frame/event, this type of collision checking is faster than always checking for collisions on every frame.
public virtual void onBoneEyeTriggerCollision(SmoothMoves.ColliderTriggerEvent collisionEvent) {
    if (collisionEvent.triggerType == SmoothMoves.ColliderTriggerEvent.TRIGGER_TYPE.OnTriggerEnter) {
        if (collisionEvent.otherCollider.name == "torso") {
            StartCoroutine(OnHit("core 3", collisionEvent.otherColliderClosestPointToBone, 10));
        }
    }
}

/// <summary>
/// Invoked 0.29 s after a "core 3" hit so that the stun animation plays before idle resumes.
/// </summary>
private void EyeballIdle() {
    zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Stop();
    zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Play("core eyeball idle");
}

/// <summary>
/// Moves only the x position toward the player's x plus localCustomX, at about 7 units per second.
/// t is 7·dt/distance, so the step is distance·t = 7·dt. With dt 0.02 and a distance of 14, t is
/// 0.01 and the boss moves 0.14 units. Lerp clamps t to 1, so within one step the boss lands
/// exactly on the target.
/// </summary>
public virtual void FixedUpdate() {
    if (!isFollowing) return;
    
    float targetDistance = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(transform.position.x, 0, 0), new UnityEngine.Vector3(playerTransform.position.x + localCustomX, 0, 0));
    
    float smooth = UnityEngine.Time.deltaTime * 7 / targetDistance;
    
    UnityEngine.Vector3 followPosition = UnityEngine.Vector3.Lerp(transform.position, playerTransform.position + new UnityEngine.Vector3(localCustomX, 0, 0), smooth);
    UnityEngine.Vector3 position = transform.position;
    position.x = followPosition.x;
    transform.position = position; 
}

/// <summary>
/// The steady "idle" loop plays only while no event animation is current. Any other name must be a
/// key of ZuluAnimationPriority, because the dictionary indexer throws on unknown keys. Example:
/// during "stun" (3), a call with "KO" (4) replaces it, while a call with "ATK" (2) is ignored.
/// </summary>
private void playBodyAnimation(String name) {
    if (name == currentBodySteadyAnimation) {
        if (String.IsNullOrEmpty(currentBodyEventAnimation)) {
            if (!String.IsNullOrEmpty(currentBodySteadyAnimation))
                boneAnim.Stop(currentBodySteadyAnimation);
            boneAnim.Play(name);
        }
    } else {
        // if next animation think it's not lower priority
        if (String.IsNullOrEmpty(currentBodyEventAnimation) 
            || ZuluAnimationPriority[currentBodyEventAnimation] <= ZuluAnimationPriority[name]) {
    
                if (!String.IsNullOrEmpty(currentBodyEventAnimation)) {
                    boneAnim.Stop(currentBodyEventAnimation);
                }
                
                if (!String.IsNullOrEmpty(currentBodySteadyAnimation))
                    boneAnim.Stop(currentBodySteadyAnimation);
                
                // Recording the name is what blocks NextAttack and lower-priority animations until
                // onAnimEvent clears it.
                currentBodyEventAnimation = name;
                boneAnim.Play(name);
        }
    }
}

// Animation event trigger
private void onAnimEvent(SmoothMoves.UserTriggerEvent trigger) {
    // When boss health is zero or below, the animation stops but the name is kept. The body then
    // stays still, and NextAttack never attacks again.
    if (!String.IsNullOrEmpty(currentBodyEventAnimation)) {
        boneAnim.Stop(currentBodyEventAnimation);
        if (gameControl.getBossHealth() <= 0) return;
        
        // Reaching the end of "revive" is what ends the knockout state.
        if (currentBodyEventAnimation == "revive")
            isVulnerable = false;
            
        if (isVulnerable) {
            currentBodyEventAnimation = null;
            // While knocked out, every finished event animation leads into the "KO idle" loop.
            // That loop runs until RecoverBody plays "revive", which has a higher priority.
            playBodyAnimation("KO idle");
        } else {
            currentBodyEventAnimation = null;
            boneAnim.Play(currentBodySteadyAnimation);
        } 
    }
}


/// <summary>
/// Routes a special attack into OnHit, using the hit bone's name and the player's
/// specialBossDamage.
/// </summary>
public virtual void OnSpecialHit (UnityEngine.GameObject colliderSource, String name, UnityEngine.Vector3 point) {
    StartCoroutine(OnHit(name, point, playerTransform.GetComponent<PlayerControl>().specialBossDamage));
}

// Bone collision hits: BASIC/ALWAYS ON
// To use this method you need to:
// 1. From the SmoothMoves menu, select "Add default object collider group"
// 2. Type in the bone where you want the collisions to be registered in. 
// You can set the bone and add more bone later when you're playmode.
public virtual void onBoneTriggerCollision(SmoothMoves.ColliderTriggerEvent collisionEvent) 
{
    String otherName = collisionEvent.otherCollider.name;
    if (collisionEvent.triggerType == SmoothMoves.ColliderTriggerEvent.TRIGGER_TYPE.OnTriggerEnter) {
        if (otherName == "torso") {
            // The body bone that was touched decides the branch taken in OnHit, and the damage is
            // the player's bossAttackDamage.
            StartCoroutine(OnHit(collisionEvent.boneName, collisionEvent.otherColliderClosestPointToBone, playerTransform.GetComponent<PlayerControl>().bossAttackDamage));
        }
    }
}

/// <summary>
/// Runs as a coroutine so that the core reveal branches can wait before switching to their idle
/// animations. The hit is reported to the player as "Zulu" plus the bone name.
/// </summary>
public virtual IEnumerator OnHit(String name, UnityEngine.Vector3 point, float damage) {
    if (!canHit) yield break;
    if (gameControl.getBossHealth() <= 0) yield break;
    
    playerTransform.GetComponent<PlayerControl>().AddSpecialBasedOnHit("Zulu" + name);
    
    if (name.Contains("eyeshell")) {
        // Each hit restarts that shell's 6 s reset timer.
        if (name == "eyeshell 01") {
            CancelInvoke("ResetEye1");
            Invoke("ResetEye1", 6);
            eye1HP -= damage;
            // This is true only on the hit that takes HP from above zero to zero or below, so each
            // break is counted once. Example: 30 HP with 12 damage gives 18, then 6, then -6, and
            // the third hit counts.
            if (eye1HP <= 0 && eye1HP + damage > 0)
                CheckStun();
            // The red tint grows with lost HP. At 18 HP the amount is (30 - 18) / 30 = 0.4.
            boneAnim.SetBoneColor("eyeshell 01" , UnityEngine.Color.red , (eyeStartingHP - eye1HP) / eyeStartingHP );
        } else if (name == "eyeshell 02") {
            CancelInvoke("ResetEye2");
            Invoke("ResetEye2", 6);
            eye2HP -= damage;
            if (eye2HP <= 0 && eye2HP + damage > 0)
                CheckStun();
            boneAnim.SetBoneColor("eyeshell 02" , UnityEngine.Color.red , (eyeStartingHP - eye2HP) / eyeStartingHP );
        } else if (name == "eyeshell 03") {
            CancelInvoke("ResetEye3");
            Invoke("ResetEye3", 6);
            eye3HP -= damage;
            if (eye3HP <= 0 && eye3HP + damage > 0)
                CheckStun();
            boneAnim.SetBoneColor("eyeshell 03" , UnityEngine.Color.red , (eyeStartingHP - eye3HP) / eyeStartingHP );
        }
        
        // All three shells must be at or below zero together. Each shell resets 6 s after its last
        // hit, so the player has to break all three within overlapping 6 s windows. Hits while
        // already knocked out do not knock it out again.
        if (!isVulnerable && eye1HP <= 0 && eye2HP <= 0 && eye3HP <= 0) {
            // The resets pending at the knockout are cancelled so they cannot restore HP or
            // decrement eyesOutCount while the boss is knocked out. RecoverBody resets them all
            // at the end.
            CancelInvoke("ResetEye1");
            CancelInvoke("ResetEye2");
            CancelInvoke("ResetEye3");
        
            boneAnim.FlashBoneColor("eyeshell 01" , UnityEngine.Color.red, 1, UnityEngine.Color.white, 1, knokbackTime, 1 , false);
            boneAnim.FlashBoneColor("eyeshell 02" , UnityEngine.Color.red, 1, UnityEngine.Color.white, 1, knokbackTime, 1 , false);
            boneAnim.FlashBoneColor("eyeshell 03" , UnityEngine.Color.red, 1, UnityEngine.Color.white, 1, knokbackTime, 1 , false);
            
            
            StopAttack();
            isVulnerable = true;
            // "KO" has priority 4, which overrides a "stun" started by CheckStun on the same hit.
            playBodyAnimation("KO");
            Invoke("Recover",knokbackTime);
            
            boneAnim.FlashBoneColor("lower body" , UnityEngine.Color.white, 1, UnityEngine.Color.red, 1, 1, -1 , true);
            audio.Play();
        }
        
        effectsControl.playImpact(point);
            
    } else if (name ==  "lower body" && lowerBodyHP > 0) {
        lowerBodyHP -= 1;
        
        // Starts blending in the "Stomach Punch" animation, using knokbackTime as the Blend
        // argument.
        boneAnim.Blend("Stomach Punch",knokbackTime);
        effectsControl.playImpact(point);
        
        boneAnim.FlashBoneColor("lower body" , UnityEngine.Color.red, 1, UnityEngine.Color.white, 1, 0.33f, 1 , false);// Torso flash hit effect
        
        if (lowerBodyHP == 4) {
            
            this.zuluCore1.gameObject.SetActive(true);
            this.zuluCore1.GetComponent<SmoothMoves.BoneAnimation>().Play("core 1");
            
            // Lets the reveal animation play for one second before the idle loop replaces it.
            yield return new UnityEngine.WaitForSeconds(1);

            zuluCore1.GetComponent<SmoothMoves.BoneAnimation>().Play("core idle");
        
        } else if (lowerBodyHP == 2) {
            this.zuluCore2.gameObject.SetActive(true);
            this.zuluCore2.GetComponent<SmoothMoves.BoneAnimation>().Play("core 1");
            
            yield return new UnityEngine.WaitForSeconds(1);
            
            zuluCore2.GetComponent<SmoothMoves.BoneAnimation>().Play("core idle");
        } else if (lowerBodyHP == 0) {
            this.zuluEye.gameObject.SetActive(true);
            zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Stop();
            zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Play("core eyeball");
            zuluEye.GetComponent<SmoothMoves.BoneAnimation>().FlashBoneColor("core 3" , UnityEngine.Color.white, 1, UnityEngine.Color.red, 1, 1, -1 , true);
            yield return new UnityEngine.WaitForSeconds(0.67f);
            zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Stop();
            zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Play("core eyeball idle");
        }
        
    } else if (name == "core 3") {
    
        effectsControl.playImpact(point);
        
        // Only "core 3" hits, which come from the revealed eye, reduce the shared boss health.
        gameControl.damageBoss(damage);
        
        audio.PlayOneShot(dmgSound);
        
        zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Stop();
        zuluEye.GetComponent<SmoothMoves.BoneAnimation>().Play("core eyeball stun");
        // just going back to idle right away seems to break the animation, so we'll call idle after .29sec
        if (gameControl.getBossHealth() > 0) 
            Invoke("EyeballIdle", 0.29f);
        else
            Recover();
            
    } else {
        // Any other bone plays an impact at the hit point, passing false, and deals no damage.
        effectsControl.playImpactNoEffect (point, false);
    }
    
}

/// <summary>
/// If the shell was broken, lowers eyesOutCount so that a later break is counted again. Then
/// restores full HP and clears the tint. ResetEye2 and ResetEye3 follow the same pattern.
/// </summary>
public virtual void ResetEye1() {
    if (eye1HP <= 0) 
        eyesOutCount--;
    
    eye1HP = eyeStartingHP;    
    boneAnim.SetBoneColor("eyeshell 01" , UnityEngine.Color.white, 1);
}
public virtual void ResetEye2() {
    if (eye2HP <= 0)
        eyesOutCount--;
        
    eye2HP = eyeStartingHP;    
    boneAnim.SetBoneColor("eyeshell 02" , UnityEngine.Color.white, 1);
}
public virtual void ResetEye3() {
    if (eye3HP <= 0)
        eyesOutCount--;
        
    eye3HP = eyeStartingHP;    
    boneAnim.SetBoneColor("eyeshell 03" , UnityEngine.Color.white, 1);
}

/// <summary>
/// Holds the part currently rewinding and is handed from one Recover step to the next. Each step
/// stops and hides the part set by the step before, so the chain must run in this order.
/// </summary>
private SmoothMoves.BoneAnimation bone;
/// <summary>
/// Starts the fold-away chain: the eye rewinds, then core 2 after 0.22 s, then core 1 after a
/// further 0.33 s, then the body after another 0.33 s. It runs after a knockout and when the eye
/// takes the final hit.
/// </summary>
protected virtual void Recover () {
    boneAnim.StopFlashingBoneColor("lower body");
    bone = zuluEye.GetComponent<SmoothMoves.BoneAnimation>();
    bone.StopFlashingBoneColor("core 3");
    PlayBackwardsFast(bone, "core eyeball", eyeCoreAnimSpeed);
    Invoke("RecoverCore2", 0.22f);
}

protected virtual void RecoverCore2 () {
    bone.Stop();
    // Restores the speed that PlayBackwardsFast tripled, so the next forward play runs at normal
    // speed.
    bone.mAnimation["core eyeball"].speed = eyeCoreAnimSpeed;
    bone.gameObject.SetActive(false);
    
    bone = zuluCore2.GetComponent<SmoothMoves.BoneAnimation>();
    PlayBackwardsFast(bone, "core 1", core1AnimSpeed);
    Invoke("RecoverCore1", 0.33f);
}

protected virtual void RecoverCore1 () {
    bone.Stop();
    bone.mAnimation["core 1"].speed = core1AnimSpeed;
    bone.gameObject.SetActive(false);
    
    bone = zuluCore1.GetComponent<SmoothMoves.BoneAnimation>();
    PlayBackwardsFast(bone, "core 1", core1AnimSpeed);
    Invoke("RecoverBody", 0.33f);
}

/// <summary>
/// Hides core 1. If the boss still has health, plays "revive" and restores the body and shell HP
/// and the break count. At zero health the revive is skipped.
/// </summary>
protected virtual void RecoverBody () {
    bone.Stop();
    bone.mAnimation["core 1"].speed = core1AnimSpeed;
    bone.gameObject.SetActive(false);
    
    if (gameControl.getBossHealth() > 0) {
        playBodyAnimation("revive");
        lowerBodyHP = lowerBodyStartingHP;
        eye3HP = eye2HP = eye1HP = eyeStartingHP;
        eyesOutCount = 0;
    }
    
    // Stops the clip that audio.Play started at the knockout.
    audio.Stop();
}

/// <summary>
/// Rewinds the named animation at three times baseSpeed. A base speed of 1 plays back at 3. The
/// caller must restore the speed afterwards.
/// </summary>
private void PlayBackwardsFast (SmoothMoves.BoneAnimation bone, String animationName, float baseSpeed) {
    bone.Stop();//stops the animation playing
    bone.mAnimation[animationName].speed = baseSpeed * 3; //set how fast it will play in reverse
    bone.PlayBackwards(animationName); 
}
}
