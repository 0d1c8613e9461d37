/*
 * Runs a boss whose SmoothMoves bone-animated body is created under this object in Start. The boss
 * waits until its local x exceeds the player's minus 20. From then on, each FixedUpdate holds it
 * at a fixed x offset from the player (plus CustomX during a lunge) and rolls for a random action:
 * move, laser, lunge or deflect. playAnimation chooses between animations using the priority
 * table, and onAnimEvent ends event animations and chains Deflect Start into Deflect Mode. HitAt,
 * reached from the collision script through SendMessageUpwards, wears down layered head and chest
 * armour, passes damage to UnderwaterGameControl, drops armour as loose sprites and starts the
 * death sequence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnderwaterEnums;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

[Serializable]
public class WaterBombControl : MonoBehaviour
{
  public Transform WaterBombTemplate;
	public Transform WaterBomberPartTemplate;
	public Transform WaterBomberLaser;
	private Transform waterBomberBody;
  private Transform playerTransform;
	/// <summary>
	/// playAnimation replaces a running event animation only with one of equal or higher priority
	/// in this table.
	/// </summary>
	private Dictionary<string, int> animationPriority;
  /// <summary>
  /// Holds the event animation now playing, or null when only the steady animation runs. While it
  /// is non-null, FixedUpdate starts no new action.
  /// </summary>
  private string currentEventAnimation;
  private readonly string currentSteadyAnimation;
	private readonly int moveDistance;
	private readonly int moveTopLimit;
	private readonly int moveBottomLimit;
	/// <summary>
	/// The hp fields are floats because FractionArmorDamage takes off 0.25 per hit, and they can go
	/// below 0.
	/// </summary>
	private float headHArmorHp;
	private float chestHArmorHp;
	private float headLArmorHp;
	private float chestLArmorHp;
	/// <summary>
	/// These flags record whether each armour piece is still attached; Start uses them to hide
	/// bones, and HitAt uses them to decide drops.
	/// </summary>
	private bool isHeadHArmor;
	private bool isChestHArmor;
	private bool isHeadLArmor;
	private bool isChestLArmor;
	private bool isLShoulderArmor;
	private bool isRShoulderArmor;
	private bool isLArmArmor;
	private bool isRArmArmor;
	/// <summary>
	/// Holds a boxed bool set by AttackCharge and chargeDone. It is read through Convert.ToBoolean,
	/// which gives false for the initial null.
	/// </summary>
	private object isChargeAttacking;
	private Transform laser;
	private Transform laser2;
	private UnderwaterGameControl gameControl;
	private bool activeMode;
	private bool isDead;
	public AudioClip laserSound;
	public AudioClip deathSound;
	public AudioClip chargeAttackSound;
	/// <summary>
	/// Extra x offset added to the chase position, tweened through the CustomX property during a
	/// lunge.
	/// </summary>
	private float localCustomX;
	
	public WaterBombControl()
	{
		animationPriority = new Dictionary<string, int>();
		currentSteadyAnimation = "Idle";
		moveDistance = 3;
		moveTopLimit = 6;
		moveBottomLimit = -6;
	}
	
	public virtual void FixedUpdate()
    {
		if (!activeMode) {
			// actually is coming towards
			if (transform.localPosition.x > playerTransform.localPosition.x - 20) {
				activeMode = true;
			}
		}
		if (!activeMode) {
			return;
		}
		// --- all below is active on mode ---
		
		// death spasm
		if (isDead && UnityEngine.Random.Range(1, 20) == 1) {
			UnderwaterEffectsController effectControl = (UnderwaterEffectsController) FindObjectOfType(typeof(UnderwaterEffectsController));
			effectControl.playExplosion(new Vector3(0, UnityEngine.Random.Range(-6f, 6f), UnityEngine.Random.Range(-6f, 6f)) + transform.position);
			if (headHArmorHp > 0) {
				headHArmorHp = 0;
				DropArmor("Head H Armor", "WB_Head_HArmor");
				effectControl.playExplosion(((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).GetBoneTransform("Head H Armor").position);
			}
			if (chestHArmorHp > 0) {
				chestHArmorHp = 0;
				DropArmor("Chest Armor 2", "WB_Chest_HArmor");
				effectControl.playExplosion(((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).GetBoneTransform("Chest Armor 2").position);
			}
		}
		if (isDead) {
			return;
		}
		
		// move to players X, but keep distance
		transform.localPosition = new Vector3(playerTransform.localPosition.x - 20 + localCustomX, transform.localPosition.y, transform.localPosition.z);
		// doesn't do anything while paused
		if (gameControl.GetPaused()) {
			return;
		}
		// Range(1,500) yields 1 to 499: 1 moves up, 2 moves down, 3–8 fire, 9 lunges and 10
		// deflects. Per step, fire has a 6/499 chance and each other action 1/499.
		if (currentEventAnimation == null && !Convert.ToBoolean(isChargeAttacking)) {
    		int rand = UnityEngine.Random.Range(1,500);
			if (rand == 1) {
				MoveUp();
			} else if (rand == 2) {
				MoveDown();
			} else if (rand > 2 && rand < 9) {
				AttackFire();
			} else if (rand > 8 && rand < 10) {
				AttackCharge();
			}
			if (rand > 9 && rand < 11) {
				DeflectMode();
			}
		}
    }
	
	public virtual void AttackFire()
	{
		// The dual beam needs both heavy armours above 0; SpwanLaser2 adds the second beam at the
		// same 0.5 s delay as the first.
		if (headHArmorHp>0 && chestHArmorHp>0) {
			Invoke("SpwanLaser2",0.5f);
			playAnimation("ATK Dual Beam");
		} else if (headHArmorHp>0) {
			playAnimation("ATK Head Beam Only");
		} else {
			playAnimation("ATK");
		}
		Invoke("SpwanLaser", 0.5f);
	}
	
	public virtual void SpwanLaser()
	{
		// Skips the beam if the boss died during the 0.5 s delay.
		if (gameControl.getBossHealth() <= 0) {
			return;
		}
		audio.PlayOneShot(laserSound);
		laser = (Transform) Instantiate(WaterBomberLaser);
		laser.parent = transform;
		// The beam starts flat (x and z scale 0) and snaps to the FX bone's world y and z with a
		// small offset. It then grows to 3×20×3 over 1 s while rotating over 2.1 s.
		laser.localPosition = new Vector3(20, 0, 0);
		laser.localScale = new Vector3(0, 20, 0);
		Vector3 pos = ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).GetBoneTransform("FX").position;
		Vector3 newPosY = laser.position;
		newPosY.y = pos.y-0.5f;
		laser.position = newPosY;
		Vector3 newPosZ = laser.position;
		newPosZ.z = pos.z-0.5f;
		laser.position = newPosZ;
		
		HOTween.To(laser, 1, "localScale", new Vector3(3, 20, 3));
		HOTween.To(laser, 2.1f, "localRotation", new Vector3(180, 0, 90));
		 // Queue 3001 draws after Unity's default transparent queue of 3000; the second beam uses
		 // 3002 to draw above this one.
		 laser.renderer.material.renderQueue = 3001;
	}
	
	public virtual void SpwanLaser2()
	{
		if (gameControl.getBossHealth() <= 0) {
			return;
		}
		laser2 = (Transform) Instantiate(WaterBomberLaser);
		laser2.parent = transform;
		laser2.localPosition = new Vector3(20, 0.61f, 0.52f);
		laser2.localScale = new Vector3(0, 20, 0);
		Vector3 pos = ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).GetBoneTransform("FX2").position;
		Vector3 newPosY = laser2.position;
		newPosY.y = pos.y+0.11f;
		laser2.position = newPosY;
		Vector3 newPosZ = laser2.position;
		newPosZ.z = pos.z+0.02f;
		laser2.position = newPosZ;
		
		HOTween.To(laser2, 1, "localScale", new Vector3(3, 20, 3));
		HOTween.To(laser2, 2.1f, "localRotation", new Vector3(180, 0, 90));
		laser2.renderer.material.renderQueue = 3002;
	}
	
	public virtual void AttackCharge()
	{
		// HOTween drives CustomX through its property name, to 15 over 1.2 s and back to 0 over
		// 0.8 s, and chargeDone clears the flag at the end. Renaming CustomX breaks the lunge.
		Sequence s = new Sequence(new SequenceParms().OnComplete(chargeDone));
		s.Append(HOTween.To(this, 1.2f, new TweenParms().Prop("CustomX", 15)));
	   	s.Append(HOTween.To(this, 0.8f, new TweenParms().Prop("CustomX", 0)));
	    s.Play();
		
		audio.PlayOneShot(chargeAttackSound);
		 
		playAnimation("ATK Lunge");
		 
		// While this is true, FixedUpdate starts no action and HitAt ignores hits.
		isChargeAttacking = true;
	}
	
	public virtual void chargeDone() {
		isChargeAttacking = false;
	}
	
	public virtual float CustomX {
	    get {
			return this.localCustomX;
	    }
	    set {
	        this.localCustomX = value;
	    }
	}
	
	public virtual void DeflectMode()
	{
		playAnimation("Deflect Start");
	}

	/// <summary>
	/// Runs 2.5 s after Deflect Mode starts. Clearing currentEventAnimation lets the Idle request
	/// below restart the steady animation.
	/// </summary>
	public virtual void DeflectStop()
	{
		((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentEventAnimation);
        currentEventAnimation = null;
		playAnimation("Idle");
	}
	
	public virtual void MoveUp()
	{
		// The limit is checked before the move, so from y 5 a move goes to 8; the limit blocks
		// further moves but does not stop an overshoot.
		if (transform.localPosition.y < moveTopLimit) {
			playAnimation("Move Up");
			HOTween.To(transform, 0.9f, new TweenParms().Prop("localPosition", new PlugVector3Y(transform.localPosition.y+moveDistance)));
		}
	}
	
	public virtual void MoveDown()
	{
		if (transform.localPosition.y > moveBottomLimit) {
			playAnimation("Move Down");
			HOTween.To(transform, 0.9f, new TweenParms().Prop("localPosition", new PlugVector3Y(transform.localPosition.y-moveDistance)));
		}
	}
	
	public virtual bool IsDeflecting()
	{
		// True only in the Deflect Mode phase, not during Deflect Start.
		return currentEventAnimation == "Deflect Mode";
	}
	
	public virtual void Start()
    {
		// Examples: Head DMG (5) can interrupt Move Up (3), but ATK (2) cannot interrupt Move Down
		// (4), and Death (8) overrides everything.
		animationPriority["Idle"] = 1;
		animationPriority["ATK"] = 2;
		animationPriority["ATK Head Beam Only"] = 2;
		animationPriority["ATK Dual Beam"] = 2;
		animationPriority["ATK Lunge"] = 2;
		animationPriority["Move Up"] = 3;
		animationPriority["Move Down"] = 4;
		animationPriority["Head DMG"] = 5;
		animationPriority["Chest DMG"] = 5;
		animationPriority["Deflect Start"] = 6;
		animationPriority["Deflect Mode"] = 7;
		animationPriority["Death"] = 8;
		
        // Physics.gravity is global, so this changes gravity for every rigidbody in the scene from
        // here on.
        Physics.gravity = new Vector3(11, 5, 7);
        playerTransform = GameObject.Find("Player").transform;
		
		// load body
		waterBomberBody = (Transform) Instantiate(WaterBombTemplate);
		waterBomberBody.parent = transform;
		waterBomberBody.transform.localPosition = new Vector3(0, 0, 0);
		// The body is mirrored on x; DropArmor mirrors the loose parts the same way.
		waterBomberBody.localScale = new Vector3(-1, 1, 1);
		transform.localScale = new Vector3(1, 1, 1);
		SmoothMoves.BoneAnimation boneAnimation = (SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation));
		boneAnimation.RegisterUserTriggerDelegate( onAnimEvent );
		
		gameControl = (UnderwaterGameControl) FindObjectOfType(typeof(UnderwaterGameControl));
		// Level 2 adds light armour at 3 hp plus the shoulders, and level 3 and above also adds
		// heavy armour at 5 hp and the arm pieces.
		if (gameControl.currentLevel > 1) {
			isChestLArmor = true;
			isHeadLArmor = true;
			isLShoulderArmor = true;
			isRShoulderArmor = true;
			headLArmorHp = 3;
			chestLArmorHp = 3;
		}
		if (gameControl.currentLevel > 2) {
			headHArmorHp = 5;
			chestHArmorHp = 5;
			isHeadHArmor = true;
			isChestHArmor = true;
			isLArmArmor = true;
			isRArmArmor = true;
		}
		// Pieces not enabled for the level are hidden, and DropArmor returns early for hidden
		// bones, so those pieces never drop.
		if (!isChestLArmor) {
			boneAnimation.HideBone( "Chest Armor 1", true);
		}
		if (!isHeadLArmor) {
			boneAnimation.HideBone( "Head L Armor", true);
		}
		if (!isLShoulderArmor) {
			boneAnimation.HideBone( "L Shoulder Armor", true);
		}
		if (!isRShoulderArmor) {
			boneAnimation.HideBone( "R Shoulder Armor", true);
		}
		
		if (!isChestHArmor) {
			boneAnimation.HideBone( "Chest Armor 2", true);
		}
		if (!isHeadHArmor) {
			boneAnimation.HideBone( "Head H Armor", true);
		}
		if (!isLArmArmor) {
			boneAnimation.HideBone( "L Arm Armor", true);
		}
		if (!isRArmArmor) {
			boneAnimation.HideBone( "R Arm Armor", true);
		}
		
		gameObject.SetActive(false);
		Invoke("flickerWorkAround", 0);
    }
	
	public virtual void flickerWorkAround()
	{
		gameObject.SetActive(true);
		playAnimation("Idle");
	}
	
	public virtual void Update()
	{
		// The body is tinted by distance. At 60, brightness = 0.02*40+0.2 = 1.0 (blue) and depth =
		// 0.01*40+0.1 = 0.5 (red and green); both clamp at 1, and alpha is left unchanged.
		float distanceFromPlayer = Vector3.Distance(playerTransform.position, waterBomberBody.transform.position);
		if (distanceFromPlayer > 5) {
			float brightness = 0.02f*(100-distanceFromPlayer) + 0.2f;
			float depth = 0.01f*(100-distanceFromPlayer) + 0.1f;
			if (depth>1) {
				depth = 1;
			}
			if (brightness>1) {
				brightness = 1;
			}
			Color newColorB = waterBomberBody.renderer.material.color;
			newColorB.b = brightness;
			waterBomberBody.renderer.material.color = newColorB;
			Color newColorR = waterBomberBody.renderer.material.color;
			newColorR.r = depth;
			waterBomberBody.renderer.material.color = newColorR;
			Color newColorG = waterBomberBody.renderer.material.color;
			newColorG.g = depth;
			waterBomberBody.renderer.material.color = newColorG;
		}
	}
	
    private void playAnimation(string name)
    {
		// Any new animation request, and every animation trigger, removes the active beams.
		StopLasers();
		// Idle is the steady animation and never becomes currentEventAnimation; while an event
		// animation runs, a request for Idle does nothing.
		if (name == "Idle") {
			if (string.IsNullOrEmpty(currentEventAnimation)) {
				if (!string.IsNullOrEmpty(currentSteadyAnimation)) {
                    ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentSteadyAnimation);
                }
                ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(name);
			}
			return;
		}
		
        // Equal priority replaces, so a new ATK can restart over a running ATK.
        if (string.IsNullOrEmpty(currentEventAnimation) || animationPriority[currentEventAnimation] <= animationPriority[name]) {
            if (!string.IsNullOrEmpty(currentEventAnimation)) {
               ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentEventAnimation);
            }

            // The steady animation is stopped as well; onAnimEvent plays it again when the event
            // ends.
            if (!string.IsNullOrEmpty(currentSteadyAnimation)) {
               ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentSteadyAnimation);
            }
            currentEventAnimation = name;
           ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(name);
        }
    }
	
	private void onAnimEvent( SmoothMoves.UserTriggerEvent trigger )
	{
		// Every user trigger from the body animation is treated as the end of the current event
		// animation.
		StopLasers();
        if (!string.IsNullOrEmpty(currentEventAnimation)) {
            ((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentEventAnimation);
			// After death the event animation is stopped and no follow-up animation starts.
			if (gameControl.getBossHealth() <= 0) {
				return;
			}
			// Deflect Start chains to Deflect Mode, which playAnimation accepts because 7 ≥ 6;
			// DeflectStop ends it 2.5 s later.
			if (currentEventAnimation == "Deflect Start") {
				playAnimation("Deflect Mode");
				Invoke("DeflectStop", 2.5f);
			} else {
            	currentEventAnimation = null;
            	((SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(currentSteadyAnimation);
			}
		}
	}
	
	public virtual void StopLasers()
	{
		// Unity's object test is false for null and for destroyed objects, so a beam that is
		// already gone is not destroyed twice.
		if (laser) {
			Destroy(laser.gameObject);
		}
		if (laser2) {
			Destroy(laser2.gameObject);
		}
	}
	
	public virtual void HitAt(string name)
	{
		// destroying, don't do anything
		if (isDead || Convert.ToBoolean(isChargeAttacking) || !activeMode) {
			return;
		}
		// Light chest armour loses hp only after heavy chest hp is below 0, and boss damage needs
		// both below 0. On level 1 every value starts at 0, so the first chest hit takes both to
		// -1.25 and damages the boss.
		if (name == "BottomArea") {
			FractionArmorDamage();
			playAnimation("Chest DMG");
			if ((chestHArmorHp = chestHArmorHp - 1) < 0) {
				if ((chestLArmorHp = chestLArmorHp - 1) < 0) {
					StartCoroutine(gameControl.damageBoss(1));
				}
			}
		} else if (name == "TopArea") {
			FractionArmorDamage();
			playAnimation("Head DMG");
			if ((headHArmorHp = headHArmorHp - 1) < 0) {
				headLArmorHp = headLArmorHp - 1;
				StartCoroutine(gameControl.damageBoss(1));
			}
		}
		if (gameControl.getBossHealth() <= 0) {
			isDead = true;
			audio.PlayOneShot(deathSound);
			playAnimation("Death");
			StartCoroutine(gameControl.damageBoss(1));
		} else if (isLShoulderArmor && gameControl.getBossHealthPercent() < 30) {
			if (isLShoulderArmor) {
				DropArmor("L Shoulder Armor", "WB_LShoulder_LArmor");
			}
			if (isLArmArmor) {
				DropArmor("L Arm Armor", "WB_LArm_HArmor");
			}
			isLShoulderArmor = isLArmArmor = false;
		} else if (isRShoulderArmor && gameControl.getBossHealthPercent() < 20) {
			if (isRShoulderArmor) {
				DropArmor("R Shoulder Armor", "WB_RShoulder_LArmor");
			}
			if (isRArmArmor) {
				DropArmor("R Arm Armor", "WB_RArm_HArmor");
			}
			isRShoulderArmor = isRArmArmor = false;
		}
		// Heavy armour at 5 hp goes 3.75, 2.5, 1.25, 0 and drops on the fourth hit; damage starts
		// on the fifth hit, at -1.25.
		if (isHeadHArmor && headHArmorHp <= 0) {
			isHeadHArmor = false;
			DropArmor("Head H Armor", "WB_Head_HArmor");
		}
		if (isChestHArmor && chestHArmorHp <= 0) {
			isChestHArmor = false;
			DropArmor("Chest Armor 2", "WB_Chest_HArmor");
		}
		if (isChestLArmor && chestLArmorHp <= 0) {
			isChestLArmor = false;
			DropArmor("Chest Armor 1", "WB_Chest_LArmor");
		}
		if (isHeadLArmor && headLArmorHp <= 0) {
			isHeadLArmor = false;
			DropArmor("Head L Armor", "WB_Head_LArmor");
		}
	}
	
	public virtual void FractionArmorDamage()
	{
		// Heavy values are reduced on every hit, even after the piece is gone. Light values erode
		// only once the heavy piece over them is off.
		headHArmorHp -= 0.25f;
		chestHArmorHp -= 0.25f;
		if (!isHeadHArmor) {
			headLArmorHp -= 0.25f;
		}
		if (!isChestHArmor) {
			chestLArmorHp -= 0.25f;
		}
	}
	
	public virtual void DropArmor(string name, object textureName)
	{
		// HitAt clears each flag before calling, so dropping the last of the four pieces counts.
		// Any drop made after all four are off increments again.
		if ((!isHeadHArmor) && (!isChestHArmor) && (!isChestLArmor) && (!isHeadLArmor)) {
			Achievements.increment("knock_all_water_bomber_3_armor", 1);
		}
		SmoothMoves.BoneAnimation boneAnimation = (SmoothMoves.BoneAnimation) waterBomberBody.GetComponent(typeof(SmoothMoves.BoneAnimation));
		// A hidden bone means the piece is absent or already dropped, so no loose part spawns for
		// it.
		if (boneAnimation.IsBoneHidden(name)) {
			return;
		}
		Transform newPart = (Transform) Instantiate(WaterBomberPartTemplate);
		newPart.localScale = new Vector3(-1, 1, 1);
		newPart.position = boneAnimation.GetSpriteTransform(name).position;
		newPart.rotation = boneAnimation.GetSpriteTransform(name).rotation;
		boneAnimation.HideBone(name, true);
		(( SmoothMoves.Sprite) newPart.GetComponent(typeof(SmoothMoves.Sprite))).SetTextureGUID(((SmoothMoves.Sprite) newPart.GetComponent(typeof(SmoothMoves.Sprite))).atlas.GetTextureGUIDFromName(Convert.ToString(textureName)));
	}
}
