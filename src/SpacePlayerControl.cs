/*
 * Drives the player ship in the space level. It keeps the ship drifting left at a normal or
 * boosted speed and steps it between five vertical lanes by tweening its parent wrapper. It fires
 * pooled torpedoes from a slowly refilling stock and turns hits from enemies, rocks and mines into
 * damage on SpaceGameControl. Every visual reaction goes through playAnimation, which lets one
 * steady animation sit under at most one higher-priority event animation, and onAnimEvent clears
 * that event animation again. Start fills the priority table and finds the scene objects the other
 * methods use, so it has to run before input or collisions arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using SmoothMoves;


public class SpacePlayerControl : MonoBehaviour, IUnderwaterPlayerControl
{
	public Transform torpedoTransform;
	
	/// <summary>
	/// Name of the playing interruptible animation, or null when none; while set it hides the
	/// steady animation and makes boosterPressed refuse to boost.
	/// </summary>
	private string currentEventAnimation;
	/// <summary>
	/// Base animation that onAnimEvent resumes when an event animation ends.
	/// </summary>
	private string currentSteadyAnimation;
	
	private Transform levelBackgroundOverlayCameraTransform;
	
	private Tweener bgTweener;
	private Tweener playerTweener;
	
	private bool moving = false;
	
	private Transform playerWrapperTransform;
	
	public bool speedChanging = false;
	public bool isBoosting = false;
	
	/// <summary>
	/// Kept as a float so Update can refill it fractionally; a launch needs at least 1 whole
	/// torpedo, and refilling stops once it reaches 6.
	/// </summary>
	private float torpedoCount = 6;
	
	public Transform bravoMaster;
	
	public Vector3 GetFireOffset()
	{
		return new Vector3(-20,0,-1);
	}
	
	/// <summary>
	/// Runs as a coroutine: the priority table is filled first so playAnimation can compare
	/// priorities, then the bravoMaster prefab field is replaced by its clone, parented slightly in
	/// front on z, and one short wait passes before animations start on it.
	/// </summary>
	public IEnumerator Start () {
		Main();

		//Get access to the Game Control object.
		gameControl = (SpaceGameControl)GameObject.Find("GameSceneManager").GetComponent(typeof(SpaceGameControl));
		
		//Configure Skeletal animations
		bravoMaster = (Transform)Instantiate(bravoMaster);
		bravoMaster.transform.parent = transform;
		bravoMaster.localPosition = new Vector3(0,0,-0.2f);
		yield return new WaitForSeconds(0.01f);
		// Idle becomes the steady animation and Boost Forward plays over it as an event animation,
		// so boosting stays blocked until that animation's trigger fires.
		playAnimation("Idle");
		playAnimation("Boost Forward");
		(bravoMaster.GetComponent(typeof(BoneAnimation)) as BoneAnimation).RegisterUserTriggerDelegate(this.onAnimEvent);
		
		
		currentPlayerPosition = PlayerPosition.Center;
		
			
		
		levelBackgroundOverlayCameraTransform = GameObject.Find("BackgroundOverlayCamera").transform;
		
		// This parent is what doMoveUp and doMoveDown tween, so the ship must sit under a wrapper
		// object.
		playerWrapperTransform = transform.parent;
		
		upButtonSprite = (UISprite)GameObject.Find("UpButton").GetComponent(typeof(UISprite));
		downButtonSprite = (UISprite)GameObject.Find("DownButton").GetComponent(typeof(UISprite));
	}
	
	/// <summary>
	/// Only stops horizontal drift; Update skips everything while paused, so the speed is set again
	/// on the first unpaused frame.
	/// </summary>
	public void Pause(bool paused)
	{
		if(paused)
		{

			Vector3 velocity = rigidbody.velocity;
			velocity.x = 0;
			rigidbody.velocity = velocity;
		}
	}
	
	public void Update()
	{
		if(gameControl.GetPaused())
		{
			return;
		}
	
		// Horizontal speed is forced every frame, leaving the other velocity components as they
		// are.
		Vector3 velocity = rigidbody.velocity;
		if(isBoosting)
		{
			velocity.x = -18;
		}else{
			velocity.x = -10;
		}
		rigidbody.velocity = velocity;
		
		
		// Refills 1.5 torpedoes per second, e.g. 4 to 6 in about 1.33 s; the last step can land
		// slightly past 6 before this check stops it.
		if(torpedoCount < 6)
		{
			torpedoCount += Time.deltaTime * 1.5f;
			gameControl.setTorpedoCount(torpedoCount);
		}
	}
	
	public void OnCollisionEnter(Collision other)
	{
		
		TorpedoControl torpedo = other.gameObject.GetComponent(typeof(TorpedoControl)) as TorpedoControl;
		// Enemy torpedoes, water bombers and mini zulus hurt on contact; torpedoes of any other
		// type are ignored.
		if((torpedo != null && torpedo.torpedoType == TorpedoType.Enemy) || other.gameObject.GetComponent(typeof(WaterBomberCollisionControl)) != null || other.gameObject.GetComponent(typeof(MiniZuluControl)) != null)
		{

			playAnimation("DMG");
			
			float damage;
			
			// Only torpedoes carry variable damage; the other two always deal 1.
			if(torpedo != null)
				damage = torpedo.GetCurrentDamage();
			else
				damage = 1;
			
			gameControl.damagePlayer(damage);
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// Damage comes from whichever rock component is present, with SpaceRockControl checked
		// first.
		if(other.gameObject.GetComponent(typeof(SpaceRockControl)) || other.gameObject.GetComponent(typeof(UnderwaterRockControl)))
		{
			playAnimation("DMG");

			gameControl.damagePlayer(other.gameObject.GetComponent(typeof(SpaceRockControl)) ? (other.gameObject.GetComponent(typeof(SpaceRockControl)) as SpaceRockControl).GetDamage()
				: (other.gameObject.GetComponent(typeof(UnderwaterRockControl)) as UnderwaterRockControl).GetDamage());
		}
		else if(other.gameObject.GetComponent(typeof(SpaceMineControl)))
		{
			playAnimation("DMG");
			gameControl.damagePlayer(1);
		}
	}
	
	public void OnTriggerStay(Collider other)
	{
		if(gameControl.GetPaused())
			return;
			
		// Continuous contact with a water bomber drains 1 health per second, scaled by frame time.
		if(other.gameObject.GetComponent(typeof(WaterBomberCollisionControl)) != null)
		{
			playAnimation("DMG");
			gameControl.damagePlayer(1.0f*Time.deltaTime);
			
			
			// Range(0,100) yields 0 to 99, so about one contact frame in 100 also shows an
			// explosion within 2 units of the ship.
			if (UnityEngine.Random.Range(0,100)==0)
			{
				((UnderwaterEffectsController)FindObjectOfType(typeof(UnderwaterEffectsController))).playExplosion(new Vector3(UnityEngine.Random.Range(-2f,2f),UnityEngine.Random.Range(-2f,2f)) + transform.position);
			}
		}
	}
	
	public AudioClip underwaterBoostSound;
	public AudioClip underwaterTorpedoLauchSound;
	
	private PlayerPosition currentPlayerPosition;
	
	private SpaceGameControl gameControl;
	
	private UISprite upButtonSprite;
	private UISprite downButtonSprite;
	
	private bool laucherReady = true;
	
	/// <summary>
	/// Higher numbers interrupt lower ones; priorities are looked up only while an event animation
	/// is playing.
	/// </summary>
	private Dictionary<string, int> animationPriority = new Dictionary<string, int>();
	
	
	/// <summary>
	/// Idle is handled as the steady animation: it is stored and started only if no event animation
	/// is showing. Any other name is an event animation and replaces the current one only on
	/// strictly higher priority, e.g. DMG (8) cuts off Fire Missile (7), but a second DMG during
	/// DMG is dropped.
	/// </summary>
	public void playAnimation(string name)
	{
		if(name == "Idle")
		{	
			if(string.IsNullOrEmpty(currentEventAnimation))
			{
				if(!string.IsNullOrEmpty(currentSteadyAnimation))
					(bravoMaster.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentSteadyAnimation);
				
				(bravoMaster.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Play(name);	
			}
			// Stored even while hidden, so onAnimEvent can resume it later.
			currentSteadyAnimation = name;
		}else{

			if(string.IsNullOrEmpty(currentEventAnimation) || animationPriority[currentEventAnimation] < animationPriority[name])
			{
				if(!string.IsNullOrEmpty(currentEventAnimation))
					(bravoMaster.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Stop(currentEventAnimation);
				
				currentEventAnimation = name;
				(bravoMaster.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Play(name);
			}
		}
	}
	
	/// <summary>
	/// Any user trigger ends the event animation and returns to the steady one; the trigger's
	/// contents are not checked.
	/// </summary>
	public void onAnimEvent(UserTriggerEvent trigger)
	{
		if(!string.IsNullOrEmpty(currentEventAnimation))
		{
			currentEventAnimation = null;
			(bravoMaster.GetComponent(typeof(BoneAnimation)) as BoneAnimation).Play(currentSteadyAnimation);
		}
	}
	
	public void launchTorpedo()
	{
		// The ready flag limits firing to one torpedo per 0.1 s.
		if(laucherReady && torpedoCount >= 1)
		{
			laucherReady = false;
			var newTorpedo = PoolManager.Pools["UnderwaterObjects"].Spawn(this.torpedoTransform);
			// Parenting to the wrapper's parent keeps the torpedo from following later lane
			// tweens; summing the ship's and wrapper's local positions places it at the ship in
			// that space.
			newTorpedo.parent = transform.parent.parent;
			newTorpedo.localPosition = transform.localPosition + transform.parent.localPosition;
			
			Vector3 torpedoPosition = newTorpedo.localPosition;
			// Starts the torpedo 1 unit up and 1 unit further along negative x, the ship's travel
			// direction, at a fixed depth.
			torpedoPosition.y += 1; 
			
			torpedoPosition.z = 0.1f;

			torpedoPosition.x -= 1;
			newTorpedo.localPosition = torpedoPosition;
			
			
			TorpedoControl torpedoControl = newTorpedo.GetComponent(typeof(TorpedoControl)) as TorpedoControl;
			torpedoControl.launched();
			
			playAnimation("Fire Missile");
			
			
			torpedoCount --;
			
			audio.PlayOneShot(underwaterTorpedoLauchSound);
			

			// Re-enables firing after 0.1 s; the string must match the ReadyLauncher method name.
			Invoke("ReadyLauncher",0.1f);
			
		}
		
	}
	
	public void ReadyLauncher()
	{
		laucherReady = true;
	}
	
	/// <summary>
	/// Tween completion callback that clears the lock making moveUp and moveDown ignore input
	/// mid-move.
	/// </summary>
	public void onMoveDone()
	{
		moving = false;
	}
	
	public void doMoveUp()
	{
		playAnimation("Go Up");
				 
		// Relative tween: the wrapper rises 3 units in 0.2 s while the background overlay camera
		// shifts 0.05 the same way.
		playerTweener = HOTween.To(playerWrapperTransform, 0.2f, new TweenParms()
					 .OnComplete(onMoveDone)
         			 .Prop("localPosition", new Vector3(0,3,0), true));  
         			
				 			
		bgTweener = HOTween.To(levelBackgroundOverlayCameraTransform, 0.2f, "localPosition", new Vector3(0,0.05f,0), true);
	
		moving = true;
	}
	
	/// <summary>
	/// Steps one lane up through Bottom, CenterBottom, Center, CenterTop, Top. Arriving at or
	/// already being at Top shows the disabled up sprite; the down button always gets the normal
	/// sprite. At Top no tween starts, so moving stays false.
	/// </summary>
	public void moveUp()
	{
		if(!moving)
		{
			var upSprite = "BTN_Jump";
			var downSprite = "BTN_Jump";
			
			if (currentPlayerPosition == PlayerPosition.Bottom)
			{
				doMoveUp();
				currentPlayerPosition = PlayerPosition.CenterBottom;
			}
			else if(currentPlayerPosition == PlayerPosition.CenterBottom)
			{
				doMoveUp();
				currentPlayerPosition = PlayerPosition.Center;

			}
			else if(currentPlayerPosition == PlayerPosition.Center)
			{
				doMoveUp();
				currentPlayerPosition = PlayerPosition.CenterTop;
	
			}
			else if(currentPlayerPosition == PlayerPosition.CenterTop)
			{
				doMoveUp();
				currentPlayerPosition = PlayerPosition.Top;
				upSprite = "BTN_NOFUNCTION";
			
			}
			else if(currentPlayerPosition == PlayerPosition.Top)
			{
				playAnimation("No Up");
				upSprite = "BTN_NOFUNCTION";
			}
			
			updateButtons(upSprite,downSprite);
		}
	}
	
	public void doMoveDown()
	{
		playAnimation("Go Down");
			
		playerTweener = HOTween.To(playerWrapperTransform, 0.2f, new TweenParms()
					 .OnComplete(onMoveDone)
         			.Prop("localPosition", new Vector3(0,-3,0), true));
				 			
				 
		bgTweener = HOTween.To(levelBackgroundOverlayCameraTransform, 0.2f, "localPosition", new Vector3(0,-0.05f,0), true);
		
		moving = true;
	}
	public void moveDown()
	{
		if(!moving)
		{
			var upSprite = "BTN_Jump";
			var downSprite = "BTN_Jump";
			
			if(currentPlayerPosition == PlayerPosition.Top)
			{
				doMoveDown();
				currentPlayerPosition = PlayerPosition.CenterTop;
				
			}else if(currentPlayerPosition == PlayerPosition.CenterTop)
			{
				doMoveDown();
				currentPlayerPosition = PlayerPosition.Center;
				
			}else if(currentPlayerPosition == PlayerPosition.Center)
			{
				doMoveDown();
				currentPlayerPosition = PlayerPosition.CenterBottom;
				
			}else if (currentPlayerPosition == PlayerPosition.CenterBottom)
			{
				doMoveDown();
				currentPlayerPosition = PlayerPosition.Bottom;
				downSprite = "BTN_NOFUNCTION";
				
			}else if(currentPlayerPosition == PlayerPosition.Bottom)
			{
				playAnimation("No Down");
				downSprite = "BTN_NOFUNCTION";
			}

			updateButtons(upSprite,downSprite);
		}
	}
	
	/// <summary>
	/// Changes a button only when its sprite name differs; the disabled sprite gets red,
	/// double-size press feedback and the normal one grey with a 1.05 press scale.
	/// </summary>
	public void updateButtons(string upSprite, string downSprite)
	{
		if(!upButtonSprite.spriteName.Equals(upSprite))
		{
			upButtonSprite.spriteName = upSprite;
			
			if(upSprite == "BTN_NOFUNCTION")
			{
				(upButtonSprite.GetComponent(typeof(UIButton)) as UIButton).pressed = Color.red;
				(upButtonSprite.GetComponent(typeof(UIButtonScale)) as UIButtonScale).pressed = new Vector3(2,2,2);
			}else{
				(upButtonSprite.GetComponent(typeof(UIButton)) as UIButton).pressed = Color.gray;
				(upButtonSprite.GetComponent(typeof(UIButtonScale)) as UIButtonScale).pressed = new Vector3(1.05f,1.05f,1.05f);
			}
		}
		if(!downButtonSprite.spriteName.Equals(downSprite))
		{
			downButtonSprite.spriteName = downSprite;
			
			if(downSprite == "BTN_NOFUNCTION")
			{
				(downButtonSprite.GetComponent(typeof(UIButton)) as UIButton).pressed = Color.red;
				(downButtonSprite.GetComponent(typeof(UIButtonScale)) as UIButtonScale).pressed = new Vector3(2,2,2);
			}else{
				(downButtonSprite.GetComponent(typeof(UIButton)) as UIButton).pressed = Color.gray;
				(downButtonSprite.GetComponent(typeof(UIButtonScale)) as UIButtonScale).pressed = new Vector3(1.05f,1.05f,1.05f);
			}
		}
	}
	
	/// <summary>
	/// Refused while any event animation plays, including the Boost Forward started by an earlier
	/// boost, until that animation's trigger fires.
	/// </summary>
	public void boosterPressed()
	{
		if(string.IsNullOrEmpty(currentEventAnimation))
			StartCoroutine(boost());
	}
	
	/// <summary>
	/// The speed boost starts 0.15 s after the animation and lasts 1 s; Update reads isBoosting to
	/// pick -18 instead of -10.
	/// </summary>
	public IEnumerator boost()
	{
		playAnimation("Boost Forward");
		yield return new WaitForSeconds(0.15f);
		
		audio.PlayOneShot(underwaterBoostSound);
		
		isBoosting = true;
		
		yield return new WaitForSeconds(1);
		isBoosting = false;
		
	
	}
	
	
	/// <summary>
	/// Fills the priority table that playAnimation reads when an event animation is already
	/// playing.
	/// </summary>
	public void Main()
	{
		animationPriority["Go Up"] = 1;
		animationPriority["Go Down"] = 2;
		
		animationPriority["No Up"] = 5;
		animationPriority["No Down"] = 5;
		
		animationPriority["Boost Forward"] = 6;
		
		animationPriority["Fire Missile"] = 7;
		
		animationPriority["DMG"] = 8;
	}
}
