/*
 * Controls a side-scrolling player: it builds the chosen character's body and limbs from prefabs,
 * moves it right each physics step, and turns screen taps into punches, kicks, parries, jumps,
 * grapples and specials. Torso and legs each run a looping steady clip and an overriding event
 * clip, picked through a priority table, and animation user triggers end the event clip. Punches
 * and kicks are HOTween tweens that slide a limb out and back while trimming its sprite, and hits,
 * grapples and parries fill the special meter. During a special, FixedUpdate sweeps a tweened
 * capsule and forwards each hit to the enemy component it finds. Awake and Start must run before
 * any action call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class PlayerControl : MonoBehaviour
{
    /// <summary>
    /// Name of the torso clip that currently overrides the steady loop, or null when there is none.
    /// Priority checks index animationPriority with it, so any name stored here must be a key of
    /// that table.
    /// </summary>
    private string currentTorsoEventAnimation;

    /// <summary>
    /// Legs counterpart, holding the full clip name with its " Legs" suffix. While it is set,
    /// playSteadyAnimation leaves the legs alone, and onLegsAnimEvent clears it.
    /// </summary>
    private string currentLegsEventAnimation;

    /// <summary>
    /// Steady clip the torso returns to when an event clip ends. playSteadyAnimation records it
    /// even when an event clip keeps it from playing yet.
    /// </summary>
    private string currentTorsoSteadyAnimation;

    /// <summary>
    /// Steady legs clip without the " Legs" suffix, such as "Run" or "Special Run". The suffix is
    /// appended each time it is played.
    /// </summary>
    private string currentLegsSteadyAnimation;

    /// <summary>
    /// Set by startRunning. Until then FixedUpdate does not call move, so the character stays in
    /// place.
    /// </summary>
    private bool started;

    public bool isDead;

    public bool isParrying;

    /// <summary>
    /// True from specialAttack until OnSpecialComplete; for BravoMaster, the end of its "Special
    /// ATK" clip also clears it. It blocks attack and parry for every character but AntiBravoman
    /// and turns on the capsule sweep in FixedUpdate.
    /// </summary>
    private bool isSpecialMove;

    /// <summary>
    /// Stays true for BravoMaster from the start of its special until OnSpecialComplete, so the
    /// sweep goes on after the torso event has already cleared isSpecialMove.
    /// </summary>
    private bool isBravoMasterSpecialEffect;

    public PlayableCharacter selectedCharacter;

    /// <summary>
    /// Grapples made since the last landing. enterPlatform resets it, and grapple uses it to raise
    /// the meter bonus for chained grapples.
    /// </summary>
    private int grapplingInAirCount;

    /// <summary>
    /// These colliders are switched to non-trigger only during each special sweep in FixedUpdate
    /// and switched back at its end.
    /// </summary>
    public List<Collider> triggerToRaycastOnSpecialAttack;

    private List<GameObject> binjaList;

    private SmoothMoves.BoneAnimation legsBoneAnimation;

    private SmoothMoves.BoneAnimation torsoBoneAnimation;

    private SphereCollider parryPusherCollider;

    /// <summary>
    /// Multiplier on punch and kick tween durations, so lower is faster. AntiBravoman's 0.5 makes
    /// its strokes take half as long as the default 1.
    /// </summary>
    private float attackSpeedScale;

    /// <summary>
    /// Derived from attackDamage by UpdateBossAttackDamage, which has to run again whenever
    /// attackDamage changes.
    /// </summary>
    [HideInInspector]
    public float bossAttackDamage;

    private Holoville.HOTween.Tweener parryPusherTweener;

    /// <summary>
    /// The special sweep reads only the x component, using it as capsule radius, capsule length and
    /// travel distance. It is tweened by name through the SpecialSize property.
    /// </summary>
    private Vector3 localSpecialSize;

    /// <summary>
    /// Offset from the player position to the near end of the special capsule. Braveman and
    /// BravoMaster tween it by name through SpecialPosition.
    /// </summary>
    private Vector3 localSpecialPosition;

    /// <summary>
    /// Backing value of SpecialMeter. Writing the field directly skips the full-meter sound and the
    /// UI update done by the property setter.
    /// </summary>
    public int localSpecialMeter;

    public GameObject target;

    /// <summary>
    /// Set for the whole StartInvincible period and cleared only by StopInvincible. While it is
    /// set, onHit applies no damage.
    /// </summary>
    private bool isInvincible;

    /// <summary>
    /// Second invincibility flag. StopTempInvincible clears it five seconds after StartInvincible,
    /// whatever duration was asked for.
    /// </summary>
    public bool tempIsInvincible;

    /// <summary>
    /// When set, LateUpdate reapplies localPlayerColor every frame, even outside invincibility.
    /// </summary>
    public bool isColorSet;

    private Holoville.HOTween.Tweener invincibleTween;

    private Color localPlayerColor;

    private bool isRunning;

    private bool movingForward;

    private bool onGround;

    public bool stopRunning;

    public bool collidingFront;

    public bool grappling;

    public List<AudioClip> gruntSounds;

    public List<AudioClip> attackSound;

    public List<AudioClip> jumpSounds;

    public List<AudioClip> jumpEffectSounds;

    public AudioClip impactSound;

    public AudioClip grappleAttach;

    public List<AudioClip> grappleSuccess;

    public AudioClip grappleRelease;

    public AudioClip landingSound;

    public List<AudioClip> playerDeadSounds;

    public AudioClip parrySuccess;

    public List<AudioClip> bravomanSpecialSound;

    public Transform alphamanBody;

    public Transform alphamanLimb;

    public Transform antibravomanBody;

    public Transform antibravomanLegs;

    public Transform bravemanBody;

    public Transform bravemanLegs;

    public Transform bravomanBody;

    public Transform bravomanLegs;

    public Transform bravowomanBody;

    public Transform bravowomanFoot;

    public Transform bravowomanFist;

    public Transform wayaHimeBody;

    public Transform wayaHimeLegs;

    public Transform bravomasterBody;

    public Transform bravomasterLegs;

    public Transform bravomasterProjectile;

    public Transform bravomasterSpecialProjectile;

    private GameSceneController gameSceneControl;

    private Transform playerBody;

    private Transform playerLegs;

    private EffectsManagerControl effectsControl;

    private TutorialControl tutorialControl;

    private Transform body;

    private Transform legs;

    private Transform shoulder;

    private Transform arm;

    private Transform forearm;

    private Transform fist;

    private Transform hip;

    private Transform leg;

    private Transform foot;

    private bool punching;

    private bool kicking;

    private Transform bravomasterSpecialEffect;

    private Holoville.HOTween.Tweener armTweener;

    private Holoville.HOTween.Tweener forearmMatTweener;

    private Holoville.HOTween.Tweener legMatTweener;

    private Holoville.HOTween.Tweener legTweener;

    private Holoville.HOTween.Tweener shoulderTweener;

    /// <summary>
    /// Number of platform colliders currently touched. enterPlatform and exitPlatform move it up
    /// and down, and the player is grounded while it is above zero.
    /// </summary>
    public int platformCount;

    /// <summary>
    /// Refilled to totalJumps on every platform contact and spent by jump. It starts at 0, so jump
    /// does nothing before the first enterPlatform.
    /// </summary>
    private int jumpsRemaining;

    private int totalJumps;

    /// <summary>
    /// Set when jumpStop fires while a platform is still touched. exitPlatform completes the stop
    /// once the platform count reaches zero.
    /// </summary>
    private bool cancelJumpPending;

    /// <summary>
    /// While true, FixedUpdate replaces the velocity with a straight upward 8 on each step.
    /// </summary>
    public bool jumping;

    private float jumpHeight;

    /// <summary>
    /// Time.time when the latest punch or kick began. reversePunch, reverseKick and grappleLaunch
    /// scale their durations by the time passed since then.
    /// </summary>
    private float actionStartTime;

    private string punchingDirection;

    /// <summary>
    /// True while a limb is travelling outward. onLimbHit counts only the first hit of a stroke,
    /// because it clears this flag.
    /// </summary>
    public bool attackingForward;

    public float attackDamage;

    public float specialBossDamage;

    /// <summary>
    /// Sprite clip amount, tweened by name through HOTween and copied to the clipped sprites by
    /// OnTweenUpdate. Each stroke starts and ends at an x of 1.
    /// </summary>
    public Vector2 clipCutoff;

    private tk2dClippedSprite forearmSpriteComponent;

    private tk2dClippedSprite legSpriteComponent;

    /// <summary>
    /// Multiplier on the base rightward speed of 4 units per second used in move.
    /// </summary>
    private float runningSpeed;

    [HideInInspector]
    public BinjaMachineControl binjaMachine;

    [HideInInspector]
    public ZuluGroundControl zuluGround;

    [HideInInspector]
    public Camera playerOnlyCamera;

    [HideInInspector]
    public Camera levelCamera;

    /// <summary>
    /// Priority of each torso event clip, filled by Main. A requested event clip replaces the
    /// current one only when its value is strictly higher.
    /// </summary>
    private Dictionary<string, int> animationPriority;
    
    public PlayerControl ()
    {
        triggerToRaycastOnSpecialAttack = new List<Collider>();
        binjaList = new List<GameObject>();
        attackSpeedScale = 1f;
        // The meter starts full, so a special is available at once.
        localSpecialMeter = 100;
        isRunning = true;
        movingForward = true;
        animationPriority = new Dictionary<string, int>();
    }
    
    public virtual void Awake ()
    {
        // Fills the priority table before anything can request an animation; a priority lookup
        // with a missing key throws.
        Main();
        // Gravity stays off until Start turns it back on, after the character body exists.
        this.rigidbody.useGravity = false;
        this.rigidbody.mass = 0.17f;
        // Physics.gravity is a global setting, so this changes gravity for every rigidbody in the
        // scene, not just the player.
        Physics.gravity = new Vector3(0, -25, 0);
        // The tutorial manager is optional, and each use of tutorialControl checks it first. The
        // ParryPusher object and both child cameras are looked up without a check.
        tutorialControl = GameObject.Find("TutorialManager") ? (TutorialControl) GameObject.Find("TutorialManager").GetComponent(typeof(TutorialControl)) : null;
        parryPusherCollider = (SphereCollider) GameObject.Find("ParryPusher").GetComponent(typeof(SphereCollider));
        playerOnlyCamera = (Camera) this.transform.Find("PlayerOnlyCamera").GetComponent(typeof(Camera));
        // The player-only camera starts inactive; only the reference to its component is kept.
        this.transform.Find("PlayerOnlyCamera").gameObject.SetActive(false);
        levelCamera = (Camera) this.transform.Find("Level Camera").GetComponent(typeof(Camera));
    }
    
    public virtual void Start ()
    {
        this.rigidbody.useGravity = true;
        // Per-character setup: body and legs prefabs, boss special damage, run speed multiplier,
        // jumps per landing, jump hold factor and attack damage. Fields a branch leaves out keep
        // their earlier values. For example, attackSpeedScale stays 1 for Bravoman, Alpha and
        // BravoMaster, and BravoWoman and Alpha get no legs prefab.
        if (selectedCharacter == PlayableCharacter.Bravoman)
        {
            playerBody = bravomanBody;
            playerLegs = bravomanLegs;
            specialBossDamage = 75f;
            runningSpeed = 1f;
            totalJumps = 2;
            jumpHeight = 1f;
            attackDamage = 10f;
        }
        else
        {
            // These AntiBravoman values (1.3, 50, 0.5) are the same ones OnSpecialComplete writes
            // back after its special, so the two places have to match.
            if (selectedCharacter == PlayableCharacter.AntiBravoman)
            {
                playerBody = antibravomanBody;
                playerLegs = antibravomanLegs;
                runningSpeed = 1.3f;
                totalJumps = 3;
                jumpHeight = 1f;
                attackDamage = 50f;
                attackSpeedScale = 0.5f;
            }
            else
            {
                if (selectedCharacter == PlayableCharacter.Braveman)
                {
                    playerBody = bravemanBody;
                    playerLegs = bravemanLegs;
                    specialBossDamage = 100f;
                    runningSpeed = 1f;
                    totalJumps = 2;
                    jumpHeight = 1f;
                    attackDamage = 20f;
                    attackSpeedScale = 0.85f;
                }
                else
                {
                    if (selectedCharacter == PlayableCharacter.BravoWoman)
                    {
                        playerBody = bravowomanBody;
                        specialBossDamage = 100f;
                        runningSpeed = 1.1f;
                        totalJumps = 2;
                        jumpHeight = 1.5f;
                        attackDamage = 15f;
                        attackSpeedScale = 0.85f;
                    }
                    else
                    {
                        if (selectedCharacter == PlayableCharacter.Alpha)
                        {
                            playerBody = alphamanBody;
                            specialBossDamage = 150f;
                            runningSpeed = 1.2f;
                            jumpHeight = 4f;
                            totalJumps = 1;
                            attackDamage = 40f;
                        }
                        else
                        {
                            if (selectedCharacter == PlayableCharacter.WayaHime)
                            {
                                playerBody = wayaHimeBody;
                                playerLegs = wayaHimeLegs;
                                specialBossDamage = 100f;
                                runningSpeed = 1.2f;
                                totalJumps = 3;
                                jumpHeight = 0.9f;
                                attackDamage = 25f;
                                attackSpeedScale = 0.85f;
                            }
                            else
                            {
                                if (selectedCharacter == PlayableCharacter.BravoMaster)
                                {
                                    playerBody = bravomasterBody;
                                    playerLegs = bravomasterLegs;
                                    specialBossDamage = 100f;
                                    runningSpeed = 1f;
                                    totalJumps = 4;
                                    jumpHeight = 1.25f;
                                    attackDamage = 10f;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Once attackDamage is known, boss damage follows from it: Bravoman's 10 gives 10,
        // Braveman's 20 gives 12, and AntiBravoman's 50 gives 18.
        UpdateBossAttackDamage();
        body = (Transform) UnityEngine.Object.Instantiate(playerBody);
        body.transform.parent = this.transform;
        body.transform.localPosition = new Vector3(0, 0, 0);
        // Characters without a legs prefab leave legs null. Later legs code either checks legs or
        // runs only for characters that have one.
        if (playerLegs)
        {
            legs = (Transform) UnityEngine.Object.Instantiate(playerLegs);
            legs.transform.parent = this.transform;
            legs.transform.localPosition = new Vector3(0, 0, 0);
        }
        hip = this.transform.Find("Hip").transform;
        leg = hip.Find("Leg").transform;
        shoulder = this.transform.Find("Shoulder").transform;
        arm = shoulder.Find("Arm").transform;
        // Each character attaches its limbs its own way. BravoWoman clones separate foot and fist
        // prefabs onto the leg and arm, Alpha and BravoMaster clone one arm piece as the forearm
        // at the arm origin, and the rest use the Fist and Foot children already in the rig.
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            foot = (Transform) UnityEngine.Object.Instantiate(bravowomanFoot);
            foot.transform.parent = leg;
            foot.localPosition = new Vector3(5.13f, 0, -0.26f);
            foot.localRotation = Quaternion.Euler(0, 0, 0);
            fist = (Transform) UnityEngine.Object.Instantiate(bravowomanFist);
            fist.transform.parent = arm;
            fist.localPosition = new Vector3(5.2f, 0, -0.26f);
        }
        else
        {
            if (selectedCharacter == PlayableCharacter.Alpha)
            {
                forearm = (Transform) UnityEngine.Object.Instantiate(alphamanLimb);
                forearm.transform.parent = arm;
                forearm.localPosition = new Vector3(0, 0, 0);
                arm.transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                if (selectedCharacter == PlayableCharacter.BravoMaster)
                {
                    forearm = (Transform) UnityEngine.Object.Instantiate(bravomasterProjectile);
                    forearm.transform.parent = arm;
                    forearm.localPosition = new Vector3(0, 0, 0);
                    arm.transform.localPosition = new Vector3(0, 0, 0);
                    // BravoMaster's special effect is cloned now and kept inactive until
                    // PlayBravoMasterSpecialAttack turns it on.
                    bravomasterSpecialEffect = (Transform) UnityEngine.Object.Instantiate(bravomasterSpecialProjectile);
                    bravomasterSpecialEffect.parent = this.transform;
                    bravomasterSpecialEffect.localPosition = Vector3.zero;
                    bravomasterSpecialEffect.gameObject.SetActive(false);
                }
                else
                {
                    fist = arm.transform.Find("Fist").transform;
                    foot = leg.transform.Find("Foot").transform;
                }
            }
        }
        // Characters other than Alpha and BravoMaster stretch their limbs. They look up the
        // Forearm child and the clipped sprites that OnTweenUpdate drives, and hide the fist and
        // foot until an attack shows them.
        if ((selectedCharacter != PlayableCharacter.Alpha) && (selectedCharacter != PlayableCharacter.BravoMaster))
        {
            forearm = arm.transform.Find("Forearm").transform;
            forearmSpriteComponent = (tk2dClippedSprite) ((Component)forearm.transform).GetComponent(typeof(tk2dClippedSprite));
            legSpriteComponent = (tk2dClippedSprite) ((Component)leg.transform).GetComponent(typeof(tk2dClippedSprite));
            fist.renderer.enabled = false;
            if (foot && ((Component)foot).renderer)
            {
                foot.renderer.enabled = false;
            }
        }
        // Back limbs start hidden. showBackArm and showBackLeg reveal them for a stroke, and
        // endAttack hides them again.
        if (forearm && forearm.renderer != null)
        {
            forearm.renderer.enabled = false;
        }
        if (leg && leg.renderer != null)
        {
            leg.renderer.enabled = false;
        }
        torsoBoneAnimation = (SmoothMoves.BoneAnimation) ((Component)body.transform).GetComponent(typeof(SmoothMoves.BoneAnimation));
        // The event clip is cleared mainly by these trigger callbacks; otherwise only
        // OnSpecialComplete (for AntiBravoman) and BringBackToLife reset it.
        torsoBoneAnimation.RegisterUserTriggerDelegate(new SmoothMoves.UserTriggerDelegate(this.onTorsoAnimEvent));
        if (legs)
        {
            legsBoneAnimation = (SmoothMoves.BoneAnimation) ((Component)legs.transform).GetComponent(typeof(SmoothMoves.BoneAnimation));
            legsBoneAnimation.RegisterUserTriggerDelegate(new SmoothMoves.UserTriggerDelegate(this.onLegsAnimEvent));
        }
        // HOTween is set up here, before any tween this class creates.
        Holoville.HOTween.HOTween.Init(false, false, true);
        effectsControl = (EffectsManagerControl) GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
        gameSceneControl = (GameSceneController) GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController));
        startRunning();
        // Continuing from the underwater section launches the player upward at 20 units per
        // second.
        if (gameSceneControl.continuedFromUnderwater)
        {
            this.rigidbody.velocity = new Vector3(0, 20, 0);
        }
    }
    
    public virtual void sync ()
    {
    }
    
    public virtual void startRunning ()
    {
        // Sets the steady "Run" loop and enables movement in FixedUpdate.
        playAnimation("Run");
        started = true;
    }
    
    public virtual void playWin ()
    {
        sync();
        // StopPlayer(true) halts forward motion and locks collidingFront on before the pose plays.
        StopPlayer(true);
        playAnimation("Win Pose");
    }
    
    private void showBackArm ()
    {
        if (fist && fist.renderer != null)
        {
            fist.renderer.enabled = true;
        }
        if (forearm && forearm.renderer != null)
        {
            forearm.renderer.enabled = true;
        }
    }
    
    private void hideBackArm ()
    {
        if (fist && fist.renderer != null)
        {
            fist.renderer.enabled = false;
        }
        if (forearm && forearm.renderer != null)
        {
            forearm.renderer.enabled = false;
        }
    }
    
    private void showBackLeg ()
    {
        if (leg && leg.renderer != null)
        {
            leg.renderer.enabled = true;
        }
        foot.renderer.enabled = true;
    }
    
    private void hideBackLeg ()
    {
        if (leg && leg.renderer != null)
        {
            leg.renderer.enabled = false;
        }
        if (foot && foot.renderer != null)
        {
            foot.renderer.enabled = false;
        }
    }
    
    /// <summary>
    /// Routes a clip name. "Run", "Hover" and "Idle" become steady loops, each other known name
    /// goes to its own event method with its own priority and legs rules, and an unknown name does
    /// nothing. The steady check stands apart from the chain, so those three names also pass
    /// through the chain without matching anything.
    /// </summary>
    private void playAnimation (object name)
    {
        if (RuntimeServices.EqualityOperator(name, "Run") || RuntimeServices.EqualityOperator(name, "Hover") || RuntimeServices.EqualityOperator(name, "Idle"))
        {
            playSteadyAnimation((string) RuntimeServices.Coerce(name, typeof(string)));
        }
        if (RuntimeServices.EqualityOperator(name, "Punch"))
        {
            playPunchAnim();
        }
        else
        {
            if (RuntimeServices.EqualityOperator(name, "Punch Retract"))
            {
                playPunchRetractAnim();
            }
            else
            {
                if (RuntimeServices.EqualityOperator(name, "Fall Down"))
                {
                    playFallDownAnim();
                }
                else
                {
                    if (RuntimeServices.EqualityOperator(name, "Jump Up"))
                    {
                        playJumpAnim();
                    }
                    else
                    {
                        if (RuntimeServices.EqualityOperator(name, "Mid Air Kick"))
                        {
                            playMidAirKickAnim();
                        }
                        else
                        {
                            if (RuntimeServices.EqualityOperator(name, "Kick Retract"))
                            {
                                playKickRetractAnim();
                            }
                            else
                            {
                                if (RuntimeServices.EqualityOperator(name, "Stop Run"))
                                {
                                    playStopRunAnim();
                                }
                                else
                                {
                                    if (RuntimeServices.EqualityOperator(name, "Parry"))
                                    {
                                        playParryAnim();
                                    }
                                    else
                                    {
                                        if (RuntimeServices.EqualityOperator(name, "Stun"))
                                        {
                                            playStunAnim();
                                        }
                                        else
                                        {
                                            if (RuntimeServices.EqualityOperator(name, "Death"))
                                            {
                                                playDeathAnim();
                                            }
                                            else
                                            {
                                                if (RuntimeServices.EqualityOperator(name, "Win Pose"))
                                                {
                                                    playWinPoseAnim();
                                                }
                                                else
                                                {
                                                    if (RuntimeServices.EqualityOperator(name, "Special ATK"))
                                                    {
                                                        playSpecialATKAnim();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    private void playSteadyAnimation (string name)
    {
        // When AntiBravoman runs during its special, the steady pair becomes "Special ATK" on the
        // torso and "Special Run" on the legs.
        bool doSpecial = (selectedCharacter == PlayableCharacter.AntiBravoman) && name == "Run" && isSpecialMove;
        string animation = doSpecial ? "Special ATK" : name;
        string legsAnimation = doSpecial ? "Special Run" : name;
        // An active event clip keeps playing. The new steady clip is only recorded here and starts
        // when the event clip ends.
        if (string.IsNullOrEmpty(currentTorsoEventAnimation))
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play(animation);
        }
        if (legs && string.IsNullOrEmpty(currentLegsEventAnimation))
        {
            legsBoneAnimation.Stop();
            legsBoneAnimation.Play(RuntimeServices.op_Addition(legsAnimation, " Legs"));
        }
        currentTorsoSteadyAnimation = animation;
        currentLegsSteadyAnimation = legsAnimation;
    }
    
    private void showLegs ()
    {
        if (!legs)
        {
            return ;
        }
        // Only the renderer on the legs root is toggled.
        legs.renderer.enabled = true;
    }
    
    private void hideLegs ()
    {
        if (!legs)
        {
            return ;
        }
        legs.renderer.enabled = false;
    }
    
    private void playPunchAnim ()
    {
        // Example: with "Jump Up" (1) current, "Punch" (6) takes over. With "Parry" (7) or another
        // "Punch" current, nothing changes.
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Punch"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Punch");
            currentTorsoEventAnimation = "Punch";
            showLegs();
            // AntiBravoman's special-run legs drop back to plain run legs during the punch.
            // onTorsoAnimEvent restores them at the end of "Punch Retract" if the special is still
            // on.
            if (selectedCharacter == PlayableCharacter.AntiBravoman && currentLegsSteadyAnimation == "Special Run")
            {
                legsBoneAnimation.Stop();
                legsBoneAnimation.Play("Run Legs");
                currentLegsSteadyAnimation = "Run";
            }
        }
    }
    
    private void playPunchRetractAnim ()
    {
        // Alpha and BravoMaster have no retract clip, so the request is ignored for them.
        if ((selectedCharacter == PlayableCharacter.Alpha) || (selectedCharacter == PlayableCharacter.BravoMaster))
        {
            return ;
        }
        // The retract skips the priority table. It plays only when no event clip is active or the
        // forward "Punch" clip is, so it never cuts into a stun, parry or death.
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || currentTorsoEventAnimation == "Punch")
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Punch Retract");
            currentTorsoEventAnimation = "Punch Retract";
            showLegs();
        }
    }
    
    private void playFallDownAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Fall Down"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Fall Down");
            currentTorsoEventAnimation = "Fall Down";
            showLegs();
        }
        // The legs switch to their own landing clip whether or not the torso accepted the new
        // clip.
        if (legs)
        {
            legsBoneAnimation.Stop();
            legsBoneAnimation.Play("Fall Down Legs");
            currentLegsEventAnimation = "Fall Down Legs";
        }
    }
    
    private void playJumpAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Jump Up"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Jump Up");
            currentTorsoEventAnimation = "Jump Up";
            showLegs();
        }
        // As with landing, the legs take their jump clip even when a higher-priority torso clip
        // keeps the torso unchanged.
        if (legs)
        {
            legsBoneAnimation.Stop();
            legsBoneAnimation.Play("Jump Up Legs");
            currentLegsEventAnimation = "Jump Up Legs";
        }
    }
    
    private void playMidAirKickAnim ()
    {
        if ((selectedCharacter == PlayableCharacter.Alpha) || (selectedCharacter == PlayableCharacter.BravoMaster))
        {
            return ;
        }
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Mid Air Kick"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Mid Air Kick");
            currentTorsoEventAnimation = "Mid Air Kick";
            // The legs root is hidden for the kick. onTorsoAnimEvent shows it again once kicking
            // is false, or on a stun.
            hideLegs();
        }
    }
    
    private void playKickRetractAnim ()
    {
        if ((selectedCharacter == PlayableCharacter.Alpha) || (selectedCharacter == PlayableCharacter.BravoMaster))
        {
            return ;
        }
        // Like the punch retract, this plays only when no event clip is active or "Mid Air Kick"
        // is, and it ignores priority.
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || currentTorsoEventAnimation == "Mid Air Kick")
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Kick Retract");
            currentTorsoEventAnimation = "Kick Retract";
        }
    }
    
    private void playParryAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Parry"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Parry");
            currentTorsoEventAnimation = "Parry";
            hideLegs();
        }
    }
    
    private void playStopRunAnim ()
    {
        // BravoWoman and Alpha have no stop clip and skip the whole request, legs included.
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            return ;
        }
        if (selectedCharacter == PlayableCharacter.Alpha)
        {
            return ;
        }
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Stop Run"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Stop Run");
            currentTorsoEventAnimation = "Stop Run";
            showLegs();
        }
        if (legs)
        {
            legsBoneAnimation.Stop();
            legsBoneAnimation.Play("Stop Run Legs");
            currentLegsEventAnimation = "Stop Run Legs";
        }
    }
    
    private void playStunAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Stun"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Stun");
            currentTorsoEventAnimation = "Stun";
            hideLegs();
        }
    }
    
    private void playDeathAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Death"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Death");
            currentTorsoEventAnimation = "Death";
            hideLegs();
        }
    }
    
    private void playWinPoseAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Win Pose"])
        {
            torsoBoneAnimation.Stop();
            if (selectedCharacter == PlayableCharacter.Bravoman)
            {
                // Bravoman picks "Win Pose 1", "Win Pose 2" or "Win Pose 3", because integer
                // Random.Range leaves out its upper bound of 4.
                torsoBoneAnimation.Play(RuntimeServices.op_Addition("Win Pose ", UnityEngine.Random.Range(1, 4)));
            }
            else
            {
                torsoBoneAnimation.Play("Win Pose");
            }
            currentTorsoEventAnimation = "Win Pose";
            // Only AntiBravoman and BravoMaster play legs for the pose; the others hide the legs
            // root.
            if ((selectedCharacter == PlayableCharacter.AntiBravoman) || (selectedCharacter == PlayableCharacter.BravoMaster))
            {
                legsBoneAnimation.Play("Win Pose Legs");
                showLegs();
            }
            else
            {
                hideLegs();
            }
        }
    }
    
    private void playSpecialATKAnim ()
    {
        if (string.IsNullOrEmpty(currentTorsoEventAnimation) || animationPriority[currentTorsoEventAnimation] < animationPriority["Special ATK"])
        {
            torsoBoneAnimation.Stop();
            torsoBoneAnimation.Play("Special ATK");
            currentTorsoEventAnimation = "Special ATK";
            // The special sound plays only when the clip actually starts.
            PlayRandomOneShot(bravomanSpecialSound);
            showLegs();
        }
    }
    
    public virtual void onTorsoAnimEvent (SmoothMoves.UserTriggerEvent trigger)
    {
        // SmoothMoves calls this for user triggers in torso clips. Any trigger that fires while an
        // event clip is set is treated as the end of that clip.
        if (!string.IsNullOrEmpty(currentTorsoEventAnimation))
        {
            // Ending the parry clip clears isParrying here, so the parry window lasts as long as
            // the clip.
            if (currentTorsoEventAnimation == "Parry")
            {
                parryEnd();
            }
            // For stretching characters, punching and kicking stay true only while their forward
            // clip is current. The trigger that ends "Punch Retract" or "Kick Retract" is what
            // clears them.
            if ((selectedCharacter != PlayableCharacter.Alpha) && (selectedCharacter != PlayableCharacter.BravoMaster))
            {
                if (currentTorsoEventAnimation != "Punch")
                {
                    punching = false;
                }
                if (currentTorsoEventAnimation != "Mid Air Kick")
                {
                    kicking = false;
                }
            }
            // After a punch retract, and after BravoMaster's punch, the legs go back to their
            // steady loop unless a legs event clip is running.
            if (currentTorsoEventAnimation == "Punch Retract" || 
                selectedCharacter == PlayableCharacter.BravoMaster && currentTorsoEventAnimation == "Punch")
            {
                if (legs && currentLegsEventAnimation == (string) null)
                {
                    legsBoneAnimation.Stop();
                    legsBoneAnimation.Play(RuntimeServices.op_Addition(currentLegsSteadyAnimation, " Legs"));
                }
                
            }
            // The legs root reappears unless a kick is still under way; a stun brings it back in
            // any case.
            if (!kicking || currentTorsoEventAnimation == "Stun")
            {
                showLegs();
            }
            
            // Puts AntiBravoman's special-run legs back after the punch that swapped them out, as
            // long as the special is still on.
            if (selectedCharacter == PlayableCharacter.AntiBravoman && isSpecialMove && currentTorsoEventAnimation == "Punch Retract" && currentLegsSteadyAnimation == "Run")
            {
                legsBoneAnimation.Stop();
                legsBoneAnimation.Play("Special Run Legs");
                currentLegsSteadyAnimation = "Special Run";
            }
            
            // The torso returns to its steady loop unless a stroke is still running. Alpha,
            // BravoMaster and Stun return in any case. Example: Bravoman's "Punch" trigger fires
            // while punching is still true, so the torso holds "Punch" until endAttack requests
            // "Punch Retract".
            if (!kicking && !punching || selectedCharacter == PlayableCharacter.Alpha || selectedCharacter == PlayableCharacter.BravoMaster || currentTorsoEventAnimation == "Stun")
            {
                if (selectedCharacter == PlayableCharacter.BravoMaster && currentTorsoEventAnimation == "Special ATK")
                {
                    // BravoMaster's special ends with its clip. isBravoMasterSpecialEffect keeps
                    // the sweep going until OnSpecialComplete.
                    isSpecialMove = false;
                }
                torsoBoneAnimation.Stop(currentTorsoEventAnimation);
                torsoBoneAnimation.Play(currentTorsoSteadyAnimation);
                currentTorsoEventAnimation = null;
            }
        }
    }
    
    public virtual void onLegsAnimEvent (SmoothMoves.UserTriggerEvent trigger)
    {
        // Any legs trigger ends the legs event clip and restarts the steady legs loop. When the
        // torso has no event clip and no kick, its steady loop is restarted too, so both halves
        // stay in step.
        if (!string.IsNullOrEmpty(currentLegsEventAnimation))
        {
            currentLegsEventAnimation = null;
            legsBoneAnimation.Stop();
            legsBoneAnimation.Play(RuntimeServices.op_Addition(currentLegsSteadyAnimation, " Legs"));
            if (string.IsNullOrEmpty(currentTorsoEventAnimation) && !kicking && !string.IsNullOrEmpty(currentTorsoSteadyAnimation))
            {
                torsoBoneAnimation.Stop(currentTorsoEventAnimation);
                torsoBoneAnimation.Play(currentTorsoSteadyAnimation);
            }
        }
    }
    
    public virtual void onPlayerDead ()
    {
        // Clears any invincibility tween and resets the tint before the death clip.
        StopInvincible();
        playDeathAnim();
        sync();
        // isDead makes FixedUpdate return early and blocks attack, parry, specialAttack and
        // damage.
        isDead = true;
        PlayRandomOneShot(playerDeadSounds);
        if (binjaMachine)
        {
            // Binja spawning stays off until BringBackToLife turns it back on.
            binjaMachine.CanSpawnBinjas = false;
        }
    }
    
    public virtual void FixedUpdate ()
    {
        // A dead player neither moves, keeps rising from a jump, nor sweeps for a special.
        if (isDead)
        {
            return ;
        }
        if (started)
        {
            move();
        }
        if (jumping)
        {
            // The whole velocity is replaced, so horizontal motion comes only from move, which
            // shifts the transform directly.
            this.rigidbody.velocity = new Vector3(0, 8f, 0);
        }
        if (isSpecialMove || isBravoMasterSpecialEffect)
        {
            // The listed trigger colliders become solid for this step's cast and are set back to
            // triggers at the end of the block.
            IEnumerator triggerEnumerator = UnityRuntimeServices.GetEnumerator(triggerToRaycastOnSpecialAttack);
            while (triggerEnumerator.MoveNext())
            {
                Collider triggerCollider = (Collider) RuntimeServices.Coerce(triggerEnumerator.Current, typeof(Collider));
                triggerCollider.isTrigger = false;
                UnityRuntimeServices.Update(triggerEnumerator, triggerCollider);
            }
            // The capsule runs from the special position to size.x units behind it in x, has
            // radius size.x, and is swept size.x along transform.forward against the given layer
            // mask. Example: Bravoman's size x peaks at 9, giving a radius-9 capsule 9 long. At
            // the start of a special the size is zero, so the cast starts with zero radius.
            RaycastHit[] hits = Physics.CapsuleCastAll(this.localSpecialPosition + this.transform.position, this.localSpecialPosition + this.transform.position + new Vector3(-this.localSpecialSize.x, 0, 0), this.localSpecialSize.x, this.transform.forward, this.localSpecialSize.x, 100663808);
            for (int i = 0; i < hits.Length; i++)
            {
                // Each hit goes to the first handler that matches. Binjas and flyers come first,
                // then layer-25 colliders (Benjamin, Pistol Daimyo, missiles, or the level 3 or
                // level 4 hosts), then notes, cannonballs and crow demons. The same collider can
                // be reported again on every step the special lasts.
                if ((BinjaControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BinjaControl)))
                {
                    ((BinjaControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BinjaControl))).onSpecialHit(this.transform.position);
                    // Only plain binjas get the impact effect here.
                    effectsControl.playImpact(hits[i].collider.transform.position);
                }
                else
                {
                    if ((BinjaFlyerControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BinjaFlyerControl)))
                    {
                        ((BinjaFlyerControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BinjaFlyerControl))).onSpecialHit(this.transform.position);
                    }
                    else
                    {
                        if (hits[i].collider.gameObject.layer == 25)
                        {
                            if ((BenjaminControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BenjaminControl)))
                            {
                                ((BenjaminControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BenjaminControl))).OnSpecialHit();
                            }
                            else
                            {
                                if ((PistolDaimyoController) ((Component)hits[i].collider.transform).GetComponent(typeof(PistolDaimyoController)))
                                {
                                    ((PistolDaimyoController) ((Component)hits[i].collider.transform).GetComponent(typeof(PistolDaimyoController))).OnSpecialHit();
                                }
                                else
                                {
                                    if ((MissileControl) ((Component)hits[i].collider.transform).GetComponent(typeof(MissileControl)))
                                    {
                                        ((MissileControl) ((Component)hits[i].collider.transform).GetComponent(typeof(MissileControl))).OnHit();
                                    }
                                    else
                                    {
                                        // Layer-25 colliders with none of the listed components go
                                        // to the level's host with the struck object, collider
                                        // name and point. On other levels they are ignored.
                                        if (gameSceneControl.currentLevel == 3)
                                        {
                                            binjaMachine.OnSpecialHit(hits[i].transform.gameObject, ((UnityEngine.Object)hits[i].collider).name, hits[i].point);
                                        }
                                        else
                                        {
                                            if (gameSceneControl.currentLevel == 4)
                                            {
                                                zuluGround.OnSpecialHit(hits[i].transform.gameObject, ((UnityEngine.Object)hits[i].collider).name, hits[i].point);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if ((BenjaminAttackNoteControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BenjaminAttackNoteControl)))
                            {
                                ((BenjaminAttackNoteControl) ((Component)hits[i].collider.transform).GetComponent(typeof(BenjaminAttackNoteControl))).OnHit();
                            }
                            else
                            {
                                if ((cannonballControl) ((Component)hits[i].collider.transform).GetComponent(typeof(cannonballControl)))
                                {
                                    ((cannonballControl) ((Component)hits[i].collider.transform).GetComponent(typeof(cannonballControl))).OnHit();
                                }
                                else
                                {
                                    if ((CrowDemonControl) ((Component)hits[i].collider.transform).GetComponent(typeof(CrowDemonControl)))
                                    {
                                        ((CrowDemonControl) ((Component)hits[i].collider.transform).GetComponent(typeof(CrowDemonControl))).playDeath();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Every listed collider is set back to a trigger after the casts.
            IEnumerator restoreEnumerator = UnityRuntimeServices.GetEnumerator(triggerToRaycastOnSpecialAttack);
            while (restoreEnumerator.MoveNext())
            {
                Collider triggerCollider = (Collider) RuntimeServices.Coerce(restoreEnumerator.Current, typeof(Collider));
                triggerCollider.isTrigger = true;
                UnityRuntimeServices.Update(restoreEnumerator, triggerCollider);
            }
        }
    }
    
    /// <summary>
    /// Drawing is done with Debug rays only and has no effect on physics.
    /// </summary>
    public virtual void ShowSphereCast (Vector3 castDirection, float castRadius, float castDistance)
    {
        Debug.DrawRay(this.transform.position, castDirection * castDistance, Color.cyan);
        Vector3 centerPos = this.transform.position;
        int circleSteps = 50;
        float angle = 0;
        float[] sinLUT = new float[circleSteps + 1];
        float[] cosLUT = new float[circleSteps + 1];
        for (int i = 0; i < circleSteps + 1; i++)
        {
            // Fifty steps of 7.2 degrees trace a circle in the Y-Z plane around the player, for
            // debug drawing only.
            sinLUT[i] = Mathf.Sin(angle * Mathf.Deg2Rad) * castRadius;
            cosLUT[i] = Mathf.Cos(angle * Mathf.Deg2Rad) * castRadius;
            angle += 360f / circleSteps;
            Debug.DrawRay(new Vector3(0, cosLUT[i], 0 - sinLUT[i]) + centerPos, castDirection * castDistance, Color.red);
            Debug.DrawLine(new Vector3(0, cosLUT[i], 0 - sinLUT[i]) + centerPos, centerPos, Color.red);
        }
    }
    
    public virtual void attack (Vector2 target)
    {
        // Blocked during a stroke, a parry, death, a stun, or a special of any character but
        // AntiBravoman, who can punch while its special runs.
        if (punching || kicking || isParrying || isSpecialMove && (false == (selectedCharacter == PlayableCharacter.AntiBravoman)) || isDead || currentTorsoEventAnimation == "Stun")
        {
            return ;
        }
        // The tap is projected onto the z = 0 plane to get a world aim point.
        Plane plane = new Plane(-Vector3.forward, new Vector3(0, 0, 0));
        Ray ray = Camera.main.ScreenPointToRay((Vector3) target);
        float distanceRay = default(float);
        Vector3 pointPos = default(Vector3);
        plane.Raycast(ray, out distanceRay);
        pointPos = ray.GetPoint(distanceRay);
        Vector3 shPos = new Vector3(shoulder.position.x, shoulder.position.y, 0);
        Vector3 hipPos = new Vector3(hip.position.x, hip.position.y, 0);
        // Vector3.Angle gives 0 to 180 between the shoulder-minus-point vector and +x. Adding 180,
        // and negating for points above, turns that into a z rotation. Example: a point level
        // ahead gives 360, a point 45 degrees above gives -315 (the same as +45), and a point 45
        // degrees below gives 315 (the same as -45).
        float shAngle = Vector3.Angle(shPos - pointPos, new Vector3(1, 0, 0));
        float hipAngle = Vector3.Angle(hipPos - pointPos, new Vector3(1, 0, 0));
        shAngle += 180;
        hipAngle += 180;
        if (pointPos.y <= shPos.y)
        {
        }
        else
        {
            shAngle = - shAngle;
        }
        if (pointPos.y <= hipPos.y)
        {
        }
        else
        {
            hipAngle = - hipAngle;
        }
        // Aims above the shoulder (negative) or less than 8 degrees below level (352 and up)
        // punch. Steeper downward aims kick in the air, but on the ground, and for Alpha, WayaHime
        // and BravoMaster, they punch.
        if (shAngle <= 0 || shAngle >= 352)
        {
            punch(shAngle, Vector3.Distance(shPos, pointPos));
        }
        else
        {
            if (onGround || selectedCharacter == PlayableCharacter.Alpha || selectedCharacter == PlayableCharacter.WayaHime || selectedCharacter == PlayableCharacter.BravoMaster)
            {
                punch(shAngle, Vector3.Distance(shPos, pointPos));
            }
            else
            {
                kick(hipAngle, Vector3.Distance(hipPos, pointPos));
            }
        }
    }
    
    public virtual void parryEnd ()
    {
        // Also called from onTorsoAnimEvent when the parry clip ends.
        isParrying = false;
        torsoBoneAnimation.Stop("Parry");
    }
    
    public virtual void parry ()
    {
        if (punching || kicking || isParrying || isSpecialMove && (false == (selectedCharacter == PlayableCharacter.AntiBravoman)) || isDead || currentTorsoEventAnimation == "Stun")
        {
            return ;
        }
        if (tutorialControl)
        {
            tutorialControl.parryPressed();
        }
        // A running pusher tween is killed and its radius reset, so repeated parries restart the
        // pulse from 0.01.
        if (parryPusherTweener != null)
        {
            parryPusherTweener.Kill();
            parryPusherCollider.radius = 0.01f;
        }
        // The ParryPusher sphere grows to radius 1.5 in 0.2 s and yoyos back over another 0.2 s.
        parryPusherTweener = Holoville.HOTween.HOTween.To(parryPusherCollider, 0.2f, new Holoville.HOTween.TweenParms().Prop("radius", 1.5f).Loops(2, Holoville.HOTween.LoopType.Yoyo));
        playAnimation("Parry");
        isParrying = true;
        effectsControl.PlayParrySound();
    }
    
    public virtual void jump ()
    {
        // Only enterPlatform refills the count. Example: Bravoman, with 2 jumps, can jump once off
        // a platform and once more in the air.
        if (jumpsRemaining == 0)
        {
            return ;
        }
        jumpsRemaining--;
        jumping = true;
        // A new jump restarts the stop timer. The upward push lasts 0.2 × jumpHeight seconds, e.g.
        // 0.2 s for Bravoman and 0.8 s for Alpha.
        CancelInvoke("jumpStop");
        Invoke("jumpStop", 0.2f * jumpHeight);
        playAnimation("Jump Up");
        if (selectedCharacter == PlayableCharacter.Alpha)
        {
            // Alpha's jump smoke sits further back and lower than the others'.
            effectsControl.playJumpSmoke(this.transform.position + new Vector3(-0.8f, -0.2f, 0));
        }
        else
        {
            effectsControl.playJumpSmoke(this.transform.position + new Vector3(-0.4f, 0, 0));
        }
        if (jumpSounds.Count > 0)
        {
            PlayRandomOneShot(jumpSounds);
        }
        PlayRandomOneShot(jumpEffectSounds);
        if (tutorialControl)
        {
            tutorialControl.jumpPressed();
        }
    }
    
        
    /// <summary>
    /// specialAttack tweens this property by its name string, so renaming it breaks those tweens.
    /// </summary>
    public virtual Vector3 SpecialSize
    {
        get
        {
            return localSpecialSize;
        }
        set
        {
            localSpecialSize = value;
        }
    }
    
    /// <summary>
    /// Tweened by its name string, like SpecialSize.
    /// </summary>
    public virtual Vector3 SpecialPosition
    {
        get
        {
            return localSpecialPosition;
        }
        set
        {
            localSpecialPosition = value;
        }
    }
    
    public virtual int SpecialMeter
    {
        get
        {
            return localSpecialMeter;
        }
        set
        {
            // The full-meter sound and flash play only when the value crosses from below 100 to
            // 100 or more. The setter stores any value without clamping, so 98 plus 8 becomes 106.
            if (localSpecialMeter < 100 && value >= 100)
            {
                ((Component)this).audio.PlayOneShot(effectsControl.specialFilledSound);
                StartCoroutine(gameSceneControl.flashSpecialMeter());
            }
            localSpecialMeter = value;
            // Every write, including the reset to 0, updates the on-screen meter.
            gameSceneControl.setSpecialMeter(localSpecialMeter);
        }
    }
    
    public virtual void specialAttack ()
    {
        // Needs a full meter and no parry, special, BravoMaster effect, death or stun.
        if (SpecialMeter >= 100 && !isParrying && !isSpecialMove && !isBravoMasterSpecialEffect && !isDead && currentTorsoEventAnimation != "Stun")
        {
            SpecialMeter = 0;
            isSpecialMove = true;
            // The sweep radius stays zero until the tweens grow it.
            localSpecialSize = Vector3.zero;
            if (!(selectedCharacter == PlayableCharacter.AntiBravoman))
            {
                playAnimation("Special ATK");
                // When this sequence completes it ends the special through OnSpecialComplete.
                // Appended steps play one after another, so durations add up: Bravoman's special
                // lasts 0.22 + 0.81 + 0.36 = 1.39 s.
                Holoville.HOTween.Sequence specialTween = new Holoville.HOTween.Sequence(new Holoville.HOTween.SequenceParms().OnComplete(this.OnSpecialComplete));
                Holoville.HOTween.Sequence posTween = null;
                if (selectedCharacter == PlayableCharacter.Bravoman)
                {
                    if (tutorialControl)
                    {
                        StartCoroutine(tutorialControl.specialPressed());
                    }
                    specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.22f, "SpecialSize", new Vector3(1, 2, 1)));
                    specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.81f, "SpecialSize", new Vector3(9, 12, 1)));
                    specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.36f, "SpecialSize", new Vector3(4, 2, 1)));
                }
                else
                {
                    if (selectedCharacter == PlayableCharacter.BravoWoman)
                    {
                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.28f, "SpecialSize", new Vector3(0.1f, 0.1f, 0.01f)));
                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.11f, "SpecialSize", new Vector3(12, 1, 1)));
                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.26f, "SpecialSize", new Vector3(10, 1, 1)));
                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.4f, "SpecialSize", new Vector3(0.01f, 0.01f, 0.01f)));
                    }
                    else
                    {
                        if (selectedCharacter == PlayableCharacter.Alpha)
                        {
                            specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.33f, "SpecialSize", new Vector3(0.1f, 0.1f, 0.01f)));
                            specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.25f, "SpecialSize", new Vector3(18, 1, 1)));
                            specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.17f, "SpecialSize", new Vector3(0.01f, 0.01f, 0.01f)));
                        }
                        else
                        {
                            if (selectedCharacter == PlayableCharacter.WayaHime)
                            {
                                specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.33f, "SpecialSize", new Vector3(0.1f, 0.1f, 0.01f)));
                                specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.77f, "SpecialSize", new Vector3(15, 1, 1)));
                                // WayaHime's last step holds the size at 15 for a full second,
                                // keeping its sweep at full reach.
                                specialTween.Append(Holoville.HOTween.HOTween.To(this, 1.0f, "SpecialSize", new Vector3(15, 1, 1)));
                                hideLegs();
                            }
                            else
                            {
                                if (selectedCharacter == PlayableCharacter.Braveman)
                                {
                                    // Braveman's position sequence runs alongside the size
                                    // sequence and pushes the capsule 4, 8 and 15 units ahead over
                                    // the same 0.96 s.
                                    posTween = new Holoville.HOTween.Sequence();
                                    SpecialPosition = Vector3.zero;
                                    specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.33f, "SpecialSize", new Vector3(4, 4, 0.1f)));
                                    posTween.Append(Holoville.HOTween.HOTween.To(this, 0.33f, "SpecialPosition", new Vector3(4.0f, 0, 0)));
                                    specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.33f, "SpecialSize", new Vector3(5, 4, 0.1f)));
                                    posTween.Append(Holoville.HOTween.HOTween.To(this, 0.33f, "SpecialPosition", new Vector3(8.0f, 0, 0)));
                                    specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.3f, "SpecialSize", new Vector3(5.2f, 4, 0.1f)));
                                    posTween.Append(Holoville.HOTween.HOTween.To(this, 0.3f, "SpecialPosition", new Vector3(15, 0, 0)));
                                    posTween.Play();
                                }
                                else
                                {
                                    if (selectedCharacter == PlayableCharacter.BravoMaster)
                                    {
                                        // BravoMaster moves the capsule between ground level and
                                        // 20 units up at x 4, 12 and 20, while size y goes to 50.
                                        // Only size x feeds the sweep.
                                        posTween = new Holoville.HOTween.Sequence();
                                        SpecialPosition = Vector3.zero;
                                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.38f, "SpecialSize", new Vector3(0.11f, 0.1f, 0.1f)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.38f, "SpecialPosition", new Vector3(0.0f, 0, 0)));
                                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.2f, "SpecialSize", new Vector3(8, 50, 0.1f)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.1f, "SpecialPosition", new Vector3(4.0f, 0, 0)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.1f, "SpecialPosition", new Vector3(4.0f, 20, 0)));
                                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.2f, "SpecialSize", new Vector3(8, 50, 0.1f)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.1f, "SpecialPosition", new Vector3(12.0f, 0, 0)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.1f, "SpecialPosition", new Vector3(12.0f, 20, 0)));
                                        specialTween.Append(Holoville.HOTween.HOTween.To(this, 0.2f, "SpecialSize", new Vector3(13, 50, 0.1f)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.1f, "SpecialPosition", new Vector3(20.0f, 0, 0)));
                                        posTween.Append(Holoville.HOTween.HOTween.To(this, 0.1f, "SpecialPosition", new Vector3(20.0f, 20, 0)));
                                        posTween.Play();
                                        // The visual effect appears after 0.38 s, when the first
                                        // size step ends.
                                        Invoke("PlayBravoMasterSpecialAttack", 0.38f);
                                        isBravoMasterSpecialEffect = true;
                                    }
                                }
                            }
                        }
                    }
                }
                specialTween.Play();
            }
            else
            {
                // AntiBravoman's special is a 15-second buff, not a tween. The sweep size x is
                // fixed at 2, run speed is 2 (8 units per second), damage is 75 (boss damage 23),
                // and strokes take a third of the base time.
                localSpecialSize = new Vector3(2, 1, 1);
                Invoke("OnSpecialComplete", 15f);
                runningSpeed = 2f;
                attackDamage = 75f;
                attackSpeedScale = 0.333333f;
                UpdateBossAttackDamage();
                // The special-run loop starts now only when the player is grounded and not
                // blocked; otherwise the swap happens at the next "Run" request.
                if (onGround && !collidingFront)
                {
                    playAnimation("Run");
                }
            }
        }
    }
    
    /// <summary>
    /// Invoked by name 0.38 s into BravoMaster's special.
    /// </summary>
    public virtual void PlayBravoMasterSpecialAttack ()
    {
        ((Component)this.bravomasterSpecialEffect).gameObject.SetActive(true);
        ((SmoothMoves.BoneAnimation) ((Component)this.bravomasterSpecialEffect).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Special Effect");
    }
    
    public virtual void OnSpecialComplete ()
    {
        // For most characters the special sequence's completion calls this. For AntiBravoman it
        // comes from the 15-second Invoke.
        isSpecialMove = false;
        if (selectedCharacter == PlayableCharacter.AntiBravoman)
        {
            if (onGround && !collidingFront)
            {
                // The torso goes back to "Run" only if no other event clip has taken over.
                if (string.IsNullOrEmpty(currentTorsoEventAnimation) || currentTorsoEventAnimation == "Special ATK")
                {
                    torsoBoneAnimation.Stop();
                    torsoBoneAnimation.Play("Run");
                    currentTorsoEventAnimation = null;
                }
                if (currentLegsSteadyAnimation.Contains("Run"))
                {
                    legsBoneAnimation.Stop();
                    legsBoneAnimation.Play("Run Legs");
                }
                currentTorsoSteadyAnimation = "Run";
                currentLegsSteadyAnimation = "Run";
            }
            // Restores AntiBravoman's stats from Start and recomputes boss damage.
            runningSpeed = 1.3f;
            attackDamage = 50f;
            attackSpeedScale = 0.5f;
            UpdateBossAttackDamage();
        }
        else
        {
            if (selectedCharacter == PlayableCharacter.BravoMaster)
            {
                ((SmoothMoves.BoneAnimation) ((Component)this.bravomasterSpecialEffect).GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop("Special Effect");
                ((Component)this.bravomasterSpecialEffect).gameObject.SetActive(false);
                isBravoMasterSpecialEffect = false;
            }
        }
    }
    
    public virtual void jumpStop ()
    {
        // While a platform is still touched, the stop is deferred and the upward push continues.
        // exitPlatform finishes it once the last platform is left.
        if (jumping && platformCount > 0)
        {
            cancelJumpPending = true;
        }
        else
        {
            cancelJumpPending = false;
            CancelInvoke("jumpStop");
            jumping = false;
        }
    }
    
    public virtual void exitPlatform ()
    {
        platformCount--;
        // Clamped at zero so extra exits cannot drive the count negative.
        if (platformCount <= 0)
        {
            platformCount = 0;
            onGround = false;
            playAnimation("Hover");
            if (cancelJumpPending)
            {
                jumpStop();
            }
        }
    }
    
    public virtual void enterPlatform ()
    {
        bool runFlag = true;
        // Every platform contact resets the grapple chain and refills jumps, even when another
        // platform is already touched.
        grapplingInAirCount = 0;
        platformCount++;
        onGround = true;
        jumpsRemaining = totalJumps;
        // Landing clips, smoke and sound happen only on the step from no platforms to one.
        if (platformCount == 1)
        {
            // runFlag is always true here, so this plays "Run" when the path is clear and "Idle"
            // when blocked.
            if (collidingFront != runFlag)
            {
                playAnimation("Run");
            }
            else
            {
                playAnimation("Idle");
            }
            if (!kicking)
            {
                // "Fall Down" is the landing clip; it is skipped while a kick runs.
                playAnimation("Fall Down");
            }
            effectsControl.playLandSmoke(this.transform.position + new Vector3(0, -0.4f, 0));
            ((Component)this).audio.PlayOneShot(landingSound);
        }
    }
    
    public virtual void move ()
    {
        if (!collidingFront && !grappling)
        {
            isRunning = true;
            movingForward = true;
            // In the "BossFight" phase of level 1, any speed above 1.2 is written down to 1.2, so
            // AntiBravoman's 1.3, or 2 during its special, is capped there.
            if (false == (runningSpeed <= 1.2f))
            {
                if (RuntimeServices.EqualityOperator(gameSceneControl.currentResumePhase, "BossFight") && gameSceneControl.currentLevel == 1)
                {
                    runningSpeed = 1.2f;
                }
            }
            // Speed is 4 units per second times runningSpeed, e.g. 4.8 at 1.2.
            this.transform.position = this.transform.position + Vector3.right * Time.deltaTime * 4 * runningSpeed;
        }
    }
    
    public virtual void OnTweenUpdate ()
    {
        // These three characters do not use the clipped-sprite effect.
        if (selectedCharacter == PlayableCharacter.BravoWoman || selectedCharacter == PlayableCharacter.Alpha || selectedCharacter == PlayableCharacter.BravoMaster)
        {
            return ;
        }
        forearmSpriteComponent.clipBottomLeft = clipCutoff;
        if (legSpriteComponent)
        {
            legSpriteComponent.clipBottomLeft = clipCutoff;
        }
    }
    
    public virtual void punch (float angle, float distance)
    {
        // Reach is capped at 10 world units.
        if (!(distance <= 10))
        {
            distance = 10;
        }
        PlayRandomOneShot(attackSound);
        actionStartTime = Time.time;
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            // BravoWoman's body is scaled to zero while the fist plays its own clip; endAttack
            // restores it.
            body.localScale = new Vector3(0, 0, 0);
            ((SmoothMoves.BoneAnimation) ((Component)fist.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Mid Punch");
        }
        punching = true;
        playAnimation("Punch");
        attackingForward = true;
        ((Component)this.shoulder).transform.rotation = Quaternion.Euler(0, 0, angle);
        showBackArm();
        if ((selectedCharacter != PlayableCharacter.Alpha) && (selectedCharacter != PlayableCharacter.BravoMaster))
        {
            // The arm slides from local -5 to distance - 5, so it travels exactly the capped
            // distance; distance 6 ends at 1.
            Vector3 toPos = new Vector3(distance - 5, 0, 0);
            ((Component)arm.transform).transform.localPosition = new Vector3(-5, 0, 0);
            ((BravomanLimbControl) ((Component)fist.transform).GetComponent(typeof(BravomanLimbControl))).didHit = false;
            ((BravomanLimbControl) ((Component)fist.transform).GetComponent(typeof(BravomanLimbControl))).onAttacking();
            // Duration scales with reach: distance 10 at scale 1 takes 0.5 s, and AntiBravoman's
            // 0.5 cuts that to 0.25 s.
            float punchSpeed = attackSpeedScale * 0.5f * (distance / 10);
            // The outward tweens run on FixedUpdate. reversePunch runs on completion, unless
            // onLimbHit cuts the stroke short first.
            this.armTweener = Holoville.HOTween.HOTween.To(arm, punchSpeed, new Holoville.HOTween.TweenParms().Prop("localPosition", toPos).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.FixedUpdate).OnComplete(this.reversePunch));
            this.clipCutoff = new Vector2(1, 0);
            OnTweenUpdate();
            // The clip moves from 1 to 1 - distance/10: to 0 at distance 10, to 0.6 at distance 4.
            this.forearmMatTweener = Holoville.HOTween.HOTween.To(this, punchSpeed, new Holoville.HOTween.TweenParms().Prop("clipCutoff", new Vector2(1 - distance / 10, 0)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.FixedUpdate).OnUpdate(this.OnTweenUpdate));
        }
        else
        {
            ((SmoothMoves.BoneAnimation) ((Component)forearm.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop();
            // Alpha and BravoMaster fire instead of stretching. Alpha's laser aims 21 degrees
            // higher and its attack ends after 1 s; BravoMaster's projectile attack ends after 0.5
            // s. Both end through endAttack, invoked by name.
            if (selectedCharacter == PlayableCharacter.Alpha)
            {
                ((Component)this.shoulder).transform.rotation = Quaternion.Euler(0, 0, angle + 21);
                Invoke("endAttack", 1f);
                ((SmoothMoves.BoneAnimation) ((Component)forearm.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Laser Blast");
            }
            else
            {
                ((Component)this.shoulder).transform.rotation = Quaternion.Euler(0, 0, angle);
                Invoke("endAttack", 0.5f);
                ((SmoothMoves.BoneAnimation) ((Component)forearm.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Projectile");
            }
        }
    }
    
    public virtual void kick (float angle, float distance)
    {
        // Kicks are refused on the ground, even though attack also checks this.
        if(onGround) {
            return;
        }
        if (!(distance <= 10))
        {
            distance = 10;
        }
        PlayRandomOneShot(attackSound);
        ((BravomanLimbControl) ((Component)foot.transform).GetComponent(typeof(BravomanLimbControl))).didHit = false;
        ((BravomanLimbControl) ((Component)foot.transform).GetComponent(typeof(BravomanLimbControl))).onAttacking();
        actionStartTime = Time.time;
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            body.localScale = new Vector3(0, 0, 0);
            ((SmoothMoves.BoneAnimation) ((Component)foot.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Mid Punch");
        }
        kicking = true;
        playAnimation("Mid Air Kick");
        attackingForward = true;
        ((Component)this.hip).transform.rotation = Quaternion.Euler(0, 0, angle);
        Vector3 toPos = new Vector3(distance - 5, 0, 0);
        ((Component)leg.transform).transform.localPosition = new Vector3(-5, 0, 0);
        showBackLeg();
        // Same timing rule as the punch, using the capped kick reach.
        float kickSpeed = attackSpeedScale * 0.5f * (distance / 10);
        this.legTweener = Holoville.HOTween.HOTween.To(leg, kickSpeed, new Holoville.HOTween.TweenParms().Prop("localPosition", toPos).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.FixedUpdate).OnComplete(this.reverseKick));
        this.clipCutoff = new Vector2(1, 0);
        OnTweenUpdate();
        this.legMatTweener = Holoville.HOTween.HOTween.To(this, kickSpeed, new Holoville.HOTween.TweenParms().Prop("clipCutoff", new Vector2(1 - distance / 10, 0)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.FixedUpdate).OnUpdate(this.OnTweenUpdate));
    }
    
    public virtual void AddSpecialBasedOnHit (string target)
    {
        // Meter gain by collider name: 4 for a binja top body, 8 for the listed boss parts, 0 for
        // platforms and the listed machine parts, and 1 for anything else.
        if (target == "BinjaTopBody")
        {
            SpecialMeter += 4;
        }
        else
        {
            if (target == "BenjaminHolder" || target == "PistolDaimyo" || target == "BMachineHeadScrew" || target == "Zulucore 3")
            {
                SpecialMeter += 8;
            }
            else
            {
                if (target != "Platform" && target != "BMachineFaceCollider" && target != "BMachineHead" && target != "BMachineNeck 1")
                {
                    SpecialMeter += 1;
                }
            }
        }
    }
    
    public virtual void onAlphamanLaserHit (string target)
    {
        // Laser hits skip the attackingForward check that onLimbHit applies, so every reported hit
        // adds to the meter.
        AddSpecialBasedOnHit(target);
    }
    
    public virtual void onLimbHit (string target)
    {
        // Only the first hit of an outward stroke counts; later hits are ignored until the next
        // stroke.
        if (!attackingForward)
        {
            return ;
        }
        AddSpecialBasedOnHit(target);
        attackingForward = false;
        // Both outward tweens are killed so they do not fight the return tween started right
        // after.
        if (kicking)
        {
            this.legTweener.Kill();
            this.legMatTweener.Kill();
            reverseKick();
        }
        else
        {
            if (punching)
            {
                this.armTweener.Kill();
                this.forearmMatTweener.Kill();
                reversePunch();
            }
        }
    }
    
    public virtual void reversePunch ()
    {
        ((BravomanLimbControl) ((Component)fist.transform).GetComponent(typeof(BravomanLimbControl))).onDoneAttacking();
        attackingForward = false;
        Vector3 toPos = new Vector3(-5, 0, 0);
        PlayRandomOneShot(attackSound);
        // The return time comes from the time already spent. At scale 1, 0.4 s out gives 0.2 s
        // back, and a hit after 0.1 s gives 0.05 s.
        float punchSpeed = attackSpeedScale * 0.2f * (Time.time - actionStartTime) / 0.4f;
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            ((SmoothMoves.BoneAnimation) ((Component)fist.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Return Mid Punch");
        }
        // The return tweens use HOTween's default update, not FixedUpdate. endAttack runs once the
        // arm is back at -5.
        this.armTweener = Holoville.HOTween.HOTween.To(arm, punchSpeed, new Holoville.HOTween.TweenParms().Prop("localPosition", toPos).Ease(Holoville.HOTween.EaseType.Linear).OnComplete(this.endAttack));
        this.forearmMatTweener = Holoville.HOTween.HOTween.To(this, punchSpeed, new Holoville.HOTween.TweenParms().Prop("clipCutoff", new Vector2(1, 0)).Ease(Holoville.HOTween.EaseType.Linear).OnUpdate(this.OnTweenUpdate));
    }
    
    public virtual void reverseKick ()
    {
        ((BravomanLimbControl) ((Component)foot.transform).GetComponent(typeof(BravomanLimbControl))).onDoneAttacking();
        Vector3 toPos = new Vector3(-5, 0, 0);
        attackingForward = false;
        PlayRandomOneShot(attackSound);
        // Same elapsed-time rule as reversePunch, applied to the leg.
        float kickSpeed = attackSpeedScale * 0.2f * (Time.time - actionStartTime) / 0.4f;
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            ((SmoothMoves.BoneAnimation) ((Component)foot.transform).GetComponent(typeof(SmoothMoves.BoneAnimation))).Play("Return Mid Punch");
        }
        this.legTweener = Holoville.HOTween.HOTween.To(leg, kickSpeed, new Holoville.HOTween.TweenParms().Prop("localPosition", toPos).Ease(Holoville.HOTween.EaseType.Linear).OnComplete(this.endAttack));
        this.legMatTweener = Holoville.HOTween.HOTween.To(this, kickSpeed, new Holoville.HOTween.TweenParms().Prop("clipCutoff", new Vector2(1, 0)).Ease(Holoville.HOTween.EaseType.Linear).OnUpdate(this.OnTweenUpdate));
    }
    
    public virtual void StopPlayer (bool state)
    {
        // While stopRunning is true, collidingFront stays on until StopPlayer(false) clears both.
        stopRunning = state;
        setCollidingFront(state);
    }
    
    public virtual void setCollidingFront (bool state)
    {
        // A front collision and a forced stop both count, and the state changes only when the
        // combined value changes.
        bool shouldCollideFront = state || stopRunning;
        if (collidingFront == shouldCollideFront)
        {
            return ;
        }
        collidingFront = shouldCollideFront;
        if (collidingFront)
        {
            isRunning = false;
            if (onGround)
            {
                // "Stop Run" plays as the event clip, and "Idle" is recorded as the steady clip
                // shown after it.
                playAnimation("Stop Run");
                playAnimation("Idle");
            }
        }
        else
        {
            if (onGround)
            {
                playAnimation("Run");
            }
            else
            {
                playAnimation("Hover");
            }
        }
    }
    
    public virtual void endAttack ()
    {
        // Limb-stretching characters get retract clips here, and onTorsoAnimEvent clears their
        // flags later. Alpha and BravoMaster clear punching at once.
        if (kicking)
        {
            playAnimation("Kick Retract");
        }
        if (punching)
        {
            if ((selectedCharacter != PlayableCharacter.Alpha) && (selectedCharacter != PlayableCharacter.BravoMaster))
            {
                playAnimation("Punch Retract");
            }
            else
            {
                punching = false;
            }
        }
        // Whichever stroke tweens have been created are killed.
        if (legMatTweener != null)
        {
            this.legTweener.Kill();
            this.legMatTweener.Kill();
        }
        if (forearmMatTweener != null)
        {
            this.armTweener.Kill();
            this.forearmMatTweener.Kill();
        }
        if (selectedCharacter == PlayableCharacter.BravoWoman)
        {
            body.localScale = new Vector3(1, 1, 1);
        }
        hideBackLeg();
        hideBackArm();
    }
    
    public virtual void grapple (GameObject target)
    {
        bool grab = true;
        // A grapple while one is already running only notifies the tutorial.
        if (grappling != grab)
        {
            this.rigidbody.useGravity = false;
            grappling = true;
            // Stops the arm's outward tweens and holds the player still before the pull.
            this.armTweener.Kill();
            this.forearmMatTweener.Kill();
            this.rigidbody.velocity = new Vector3(0, 0, 0);
            // The pull toward the target starts 0.2 s later.
            Invoke("grappleLaunch", 0.2f);
            this.target = target;
            ((Component)this).audio.PlayOneShot(grappleAttach);
            PlayRandomOneShot(grappleSuccess);
            grapplingInAirCount++;
            // Meter bonus by place in the chain: 5 for the first grapple, 10 for the second, and
            // 20 plus an achievement step for the third and each later one, until the next landing
            // resets the chain.
            if (grapplingInAirCount > 2)
            {
                SpecialMeter += 20;
                Achievements.increment("nail_3_grappling_points_in_row", 1);
            }
            else
            {
                if (grapplingInAirCount > 1)
                {
                    SpecialMeter += 10;
                }
                else
                {
                    SpecialMeter += 5;
                }
            }
        }
        if (tutorialControl)
        {
            tutorialControl.grappled();
        }
    }
    
    public virtual void grappleLaunch ()
    {
        reversePunch();
        this.rigidbody.useGravity = true;
        // Travel time comes from the time since the attack began; 0.4 s gives 0.2 s. Gravity is
        // already back on during the pull.
        float grabSpeed = 0.2f * (Time.time - actionStartTime) / 0.4f;
        Holoville.HOTween.HOTween.To(target.transform, grabSpeed, new Holoville.HOTween.TweenParms().Prop("localScale", new Vector3(2, 2, 2)).Ease(Holoville.HOTween.EaseType.Linear));
        Holoville.HOTween.HOTween.To(this.transform, grabSpeed, new Holoville.HOTween.TweenParms().Prop("localPosition", target.transform.position).Ease(Holoville.HOTween.EaseType.Linear).OnComplete(delegate (){
            // On arrival the player is flung forward and up at (10, 13), and the target shrinks
            // back to scale 1 over 0.3 s.
            this.rigidbody.velocity = new Vector3(10, 13, 0);
            this.grappling = false;
            Holoville.HOTween.HOTween.To(target.transform, 0.3f, new Holoville.HOTween.TweenParms().Prop("localScale", new Vector3(1, 1, 1)).Ease(Holoville.HOTween.EaseType.Linear));
            ((Component)this).audio.PlayOneShot(grappleRelease);
        }));
    }
    
    private bool isSpecialEffective ()
    {
        // Other characters are covered for the whole special. AntiBravoman is covered only while
        // its steady torso loop is "Special ATK", which an "Idle" or "Hover" request replaces.
        bool effective = selectedCharacter != PlayableCharacter.AntiBravoman && isSpecialMove;
        if (!effective)
        {
            effective = selectedCharacter == PlayableCharacter.AntiBravoman && currentTorsoSteadyAnimation == "Special ATK";
        }
        return effective;
    }
    
    public virtual void onHit ()
    {
        // The short overloads default to 1 damage and no source.
        onHit(1, null);
    }
    
    public virtual void onHit (MonoBehaviour fromType)
    {
        onHit(1, fromType);
    }
    
    public virtual bool onHit (float damageAmount)
    {
        return onHit(damageAmount, null);
    }
    
    public virtual bool onHit (float damageAmount, MonoBehaviour fromType)
    {
        // A parried hit adds 12 to the meter for the named source types and 4 otherwise, plays the
        // parry sound, adds 100 to the boss score, and then deals no damage.
        if (isParrying)
        {
            if (fromType && (RuntimeServices.EqualityOperator(fromType.GetType(), typeof(BenjaminAttackNoteControl)) || RuntimeServices.EqualityOperator(fromType.GetType(), typeof(BinjaMachineControl)) || RuntimeServices.EqualityOperator(fromType.GetType(), typeof(cannonballControl)) || RuntimeServices.EqualityOperator(fromType.GetType(), typeof(ZuluGroundControl))))
            {
                SpecialMeter += 12;
            }
            else
                SpecialMeter += 4;
            ((Component)this).audio.PlayOneShot(parrySuccess);
            gameSceneControl.bossBattleScore += 100;
        }
        // No damage while parrying, covered by a special, dead, or under either invincibility
        // flag.
        int hit = isParrying || isSpecialEffective() || isDead || isInvincible || tempIsInvincible ?
            0 :
            1;
        if(hit == 1) {
            // Difficulty scaling: 10 damage becomes 20 at level 3, 15 at level 2, and stays 10 at
            // any other level.
            if(gameSceneControl.bossBattleDifficulty == 3) {
                damageAmount *= 2;
            }
            else if(gameSceneControl.bossBattleDifficulty == 2) {
                damageAmount *= 1.5f;
            }
            // Alpha and BravoMaster keep their shot going when hit; the other characters have
            // their stroke cut off.
            if(selectedCharacter != PlayableCharacter.Alpha && selectedCharacter != PlayableCharacter.BravoMaster) {
                endAttack();
            }
            gameSceneControl.damagePlayer(damageAmount);
            // The knockback goes backward and up. "Stun" (8) overrides every clip below Death.
            this.rigidbody.velocity = new Vector3(-10, 6, 0);
            playAnimation("Stun");
            movingForward = false;
            AudioClip grunt = gruntSounds[UnityEngine.Random.Range(0, gruntSounds.Count)];
            ((Component)this).audio.PlayOneShot(grunt);
            ((Component)this).audio.PlayOneShot(impactSound);
        }
        // True only when damage was applied.
        return hit != 0;
    }
    
    public virtual void hook (GameObject target)
    {
        this.rigidbody.velocity = Vector3.zero;
        this.rigidbody.useGravity = false;
        // Both tweens use absolute targets: the arm goes to 0.8 and the player to 1 unit above the
        // target over 0.5 s, with physics frozen until arrival.
        Holoville.HOTween.HOTween.To(arm, 0.5f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0.8f, 0, 0), false).Ease(Holoville.HOTween.EaseType.EaseInOutQuad));
        Holoville.HOTween.HOTween.To(this.transform, 0.5f, new Holoville.HOTween.TweenParms().Prop("position", target.transform.position + new Vector3(0, 1, 0), false).Ease(Holoville.HOTween.EaseType.EaseInOutQuad).OnComplete(delegate (){
            this.rigidbody.useGravity = true;
            this.punching = false;
        }));
    }
    
    public virtual void PlayRandomOneShot (List<AudioClip> list)
    {
        // An empty list does nothing. Integer Random.Range leaves out its upper bound, so every
        // clip in the list can be chosen.
        if (list.Count > 0)
        {
            ((Component)this).audio.PlayOneShot(list[UnityEngine.Random.Range(0, list.Count)]);
        }
    }
    
    public virtual void StartInvincible (float duration)
    {
        // Defaults to the colour pulse.
        StartInvincible(duration, true);
    }
    
    public virtual void StartInvincible (float duration, bool color)
    {
        isInvincible = true;
        localPlayerColor = new Color(1, 1, 1, 1);
        // Without the colour pulse, nothing here schedules StopInvincible, so isInvincible stays
        // set until it is called.
        if (color)
        {
            tempIsInvincible = true;
            // Each loop is one 0.5 s half-pulse, so duration × 2 loops last about duration
            // seconds. The int cast truncates: 2.7 gives 5 loops, or 2.5 s. StopInvincible runs
            // when the tween completes.
            invincibleTween = Holoville.HOTween.HOTween.To(this, 0.5f, new Holoville.HOTween.TweenParms().Prop("PlayerColor", new Color(2, 2, 0, 1)).Loops((int) (duration * 2), Holoville.HOTween.LoopType.Yoyo).OnComplete(this.StopInvincible));
        }
        StartCoroutine(StopTempInvincible());
    }
    
    private IEnumerator StopTempInvincible ()
    {
        // Waits five seconds whatever the duration.
        yield return new WaitForSeconds(5);
        tempIsInvincible = false;
    }
    
    public virtual void StopInvincible ()
    {
        if (invincibleTween != null)
        {
            invincibleTween.Kill();
        }
        SetPlayerColor(new Color(1, 1, 1, 1));
        isInvincible = false;
    }
    
    /// <summary>
    /// StartInvincible tweens this property by its name string.
    /// </summary>
    public virtual Color PlayerColor
    {
        get
        {
            return localPlayerColor;
        }
        set
        {
            localPlayerColor = value;
        }
    }
    
    public virtual void LateUpdate ()
    {
        // LateUpdate runs after the frame's animation update, so the tint written here is applied
        // after it.
        if (isInvincible || isColorSet)
        {
            SetPlayerColor(localPlayerColor);
        }
    }
    
    private void SetPlayerColor (Color color)
    {
        // Sets the colour on the body and legs materials and on every tk2dSprite and
        // tk2dClippedSprite found under the player.
        body.renderer.material.color = color;
        if (legs)
        {
            legs.renderer.material.color = color;
        }
        int i = 0;
        Component[] spriteComponents = this.transform.gameObject.GetComponentsInChildren(typeof(tk2dSprite));
        int spriteCount = spriteComponents.Length;
        while (i < spriteCount)
        {
            tk2dSprite sprite = (tk2dSprite) spriteComponents[i];
            sprite.color = color;
            i++;
        }
        int j = 0;
        Component[] clippedSpriteComponents = this.transform.gameObject.GetComponentsInChildren(typeof(tk2dClippedSprite));
        int clippedSpriteCount = clippedSpriteComponents.Length;
        while (j < clippedSpriteCount)
        {
            tk2dClippedSprite sprite = (tk2dClippedSprite) clippedSpriteComponents[j];
            sprite.color = color;
            j++;
        }
    }
    
    public virtual float SpecialDamage (float health)
    {
        // Returns health minus a fixed amount for Bravoman (30), BravoWoman (80) and Braveman
        // (100), 1 for WayaHime, and 0 for any other character. Example: Braveman at health 200
        // gives 100.
        if (selectedCharacter == PlayableCharacter.Alpha)
        {
            return 0f;
        }
        else
        {
            if (selectedCharacter == PlayableCharacter.WayaHime)
            {
                return 1f;
            }
            else
            {
                if (selectedCharacter == PlayableCharacter.BravoWoman)
                {
                    return health - 80;
                }
                else
                {
                    if (selectedCharacter == PlayableCharacter.Braveman)
                    {
                        return health - 100;
                    }
                    else
                    {
                        if (selectedCharacter == PlayableCharacter.Bravoman)
                        {
                            return health - 30;
                        }
                        else
                        {
                            if (selectedCharacter == PlayableCharacter.BravoMaster)
                            {
                                return 0f;
                            }
                            else
                            {
                                if (selectedCharacter == PlayableCharacter.AntiBravoman)
                                {
                                    return 0f;
                                }
                                else
                                {
                                    return 0f;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// The flags left from death that would stop specialAttack are cleared first, so with a full
    /// meter it spends it here as part of reviving. The other flags and event animations are then
    /// cleared so that nothing is left locked from the moment of death.
    /// </summary>
    public virtual void BringBackToLife ()
    {
        isParrying = isDead = isSpecialMove = false;
        specialAttack();
        // Kills any stroke tweens, restores BravoWoman's body scale and hides the back limbs
        // before the flags are wiped.
        endAttack();
        punching = kicking = false;
        currentTorsoEventAnimation = currentLegsEventAnimation = null;
        showLegs();
        playAnimation("Idle");
        // If the Torso bone exists, its local y is reset to 0 and its x and z are kept.
        if (torsoBoneAnimation.GetBoneTransform("Torso"))
        {
            Vector3 torsoPosition = torsoBoneAnimation.GetBoneTransform("Torso").localPosition;
            torsoPosition.y = 0;
            torsoBoneAnimation.GetBoneTransform("Torso").localPosition = torsoPosition;
        }
        // The revived player is held in place until StopPlayer(false) is called.
        StopPlayer(true);
        if (binjaMachine)
        {
            binjaMachine.CanSpawnBinjas = true;
        }
    }
    
    private void UpdateBossAttackDamage ()
    {
        // Ten plus a fifth of the damage above 10: 40 gives 16 and 75 gives 23. Damage below 10
        // gives less than 10.
        bossAttackDamage = 10 + (attackDamage - 10) * 0.2f;
    }
    
    public virtual void Main ()
    {
        // Higher values override lower ones. Example: "Stun" (8) can cut into a "Punch" (6) but
        // not into "Death" (9), "Win Pose" (10) or "Special ATK" (11), while "Stop Run" (0) never
        // replaces any active clip.
        animationPriority["Stop Run"] = 0;
        animationPriority["Jump Up"] = 1;
        animationPriority["Fall Down"] = 2;
        animationPriority["Kick Retract"] = 3;
        animationPriority["Mid Air Kick"] = 4;
        animationPriority["Punch Retract"] = 5;
        animationPriority["Punch"] = 6;
        animationPriority["Parry"] = 7;
        animationPriority["Stun"] = 8;
        animationPriority["Death"] = 9;
        animationPriority["Win Pose"] = 10;
        animationPriority["Special ATK"] = 11;
    }
    
}
