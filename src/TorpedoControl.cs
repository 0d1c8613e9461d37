/*
 * Drives a pooled torpedo. launched() starts a relative HOTween that slides it along local x, and
 * when the tween finishes it is despawned to the "UnderwaterObjects" pool. Update despawns it
 * early once its collider leaves the main camera's view. Collisions and triggers pick an explosion
 * animation through PlayAnimation, which marks the torpedo as exploding so later hits are ignored.
 * A BoneAnimation user trigger then despawns it, and Pause freezes both the tween and the
 * rigidbody velocity.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;
using Holoville.HOTween;

[System.Serializable]
public class TorpedoControl : MonoBehaviour
{
	/// <summary>
	/// Reset by every PlayAnimation call; GetCurrentDamage measures elapsed time from it.
	/// </summary>
	public float animationStartTime;
	public AudioClip underWaterExplosion;
	
	public string DefaultAnimation;
	public float timeToTravel;
	
	private Camera mainCamera;
	
	private Tweener movementTweener				= null;
	/// <summary>
	/// Exploding blocks all further collision handling, both on this torpedo and on any torpedo
	/// that hits it.
	/// </summary>
	private TorpedoState torpedoState;
	
	public TorpedoType torpedoType;
	
	/// <summary>
	/// Velocity held while paused and put back on unpause.
	/// </summary>
	public Vector3 savedVelocity;
	
	/// <summary>
	/// Registers onAnimEvent, so any user trigger fired by the bone animation kills the tween and
	/// despawns the torpedo.
	/// </summary>
	public virtual void Awake()
	{	
		((BoneAnimation)transform.GetComponent(typeof(BoneAnimation))).RegisterUserTriggerDelegate( onAnimEvent );
		
		mainCamera = Camera.main;
	}
	
	public virtual IEnumerator Start()
	{
		PlayAnimation(DefaultAnimation);
		yield return new WaitForSeconds( 0.05f ) ;
		
		transform.localScale = new Vector3(-1f,1f,1f);
	}
	
	/// <summary>
	/// Runs on each reuse from the pool: it resets state, velocity and type to Player, and after
	/// the short wait re-enables the collider.
	/// </summary>
	public virtual IEnumerator OnSpawned()
	{
		torpedoState = TorpedoState.Normal;
		rigidbody.velocity = new Vector3(0,0,0);
		torpedoType = TorpedoType.Player;
		
		PlayAnimation(DefaultAnimation);
		yield return new WaitForSeconds( 0.05f ) ;
		
		transform.localScale = new Vector3(-1f,1f,1f);
		collider.enabled = true;
		
		if(torpedoType == TorpedoType.Enemy) PlayAnimation("Enemy Torpedo");

	}
	
	/// <summary>
	/// Pause and unpause calls need to alternate, since a second pause in a row would save the
	/// already zeroed velocity.
	/// </summary>
	public virtual void Pause( bool pause )
	{
		if(movementTweener != null)
			if(pause)
         		movementTweener.Pause();
			else
				movementTweener.Play();
            
		if( pause ) 
		{
			savedVelocity = rigidbody.velocity;
	        rigidbody.velocity = Vector3.zero;
	    }
	    else 
	    {
			rigidbody.velocity = savedVelocity;
	    }
    }
	
	  
	public virtual void Update()
	{	
		// The frustum planes are rebuilt every frame. Once the collider bounds no longer intersect
		// them, the tween is killed before despawning so it stops moving the pooled object.
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(mainCamera);
		
		if(!GeometryUtility.TestPlanesAABB(planes, transform.collider.bounds))
		{
			if(movementTweener != null)
				movementTweener.Kill();
			
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
		}
	}
	
	//Handle animation events from anim nodes
	void onAnimEvent( UserTriggerEvent trigger ) {	
		if(movementTweener != null)
			movementTweener.Kill();
	
		PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{	
		// The branches below are tried in order, so a binja hit takes precedence over a torpedo or
		// water bomber component on the same object.
		UnderwaterBinjaControl underwaterBinja = (UnderwaterBinjaControl)other.gameObject.GetComponent(typeof(UnderwaterBinjaControl));
		TorpedoControl torpedo = (TorpedoControl)other.gameObject.GetComponent(typeof(TorpedoControl));
		
		if( torpedoState == TorpedoState.Exploding || ( torpedo && torpedo.torpedoState == TorpedoState.Exploding ))
			return;
		
		if(underwaterBinja && torpedoType == TorpedoType.Player)
		{
			SwimmerBinjaType swimmerType = underwaterBinja.swimmerBinjaType;
			
			// The binja's type picks which explosion animation plays.
			if(swimmerType == SwimmerBinjaType.Default ||
				swimmerType == SwimmerBinjaType.Cannon)
			{
				//choose random, play 1 or 2 vers of explosion
				if(Random.Range(0,2) == 1)
					PlayAnimation("Explosion Single");
				else
					PlayAnimation("Explosion Single Alt");
			}
			else if(swimmerType == SwimmerBinjaType.Torpedo)
			{
				PlayAnimation("Explosion 3 Chain");
			}
			else if(swimmerType == SwimmerBinjaType.Mine)
			{
				PlayAnimation("Explosion Single");
			}
				
			movementTweener.Kill();
		}
		else if(torpedo != null)
		{
			PlayAnimation("Explosion Single");
			
			if(movementTweener != null)
				movementTweener.Kill();
		}
		else if(((WaterBomberCollisionControl)other.gameObject.GetComponent(typeof(WaterBomberCollisionControl))) != null && 
					!((WaterBomberCollisionControl)other.gameObject.GetComponent(typeof(WaterBomberCollisionControl))).internalDetector)
		{
			if(movementTweener != null)
				movementTweener.Kill();
			
			// Hitting the outer water bomber collider stops the torpedo. If the parent bomb is
			// deflecting, the torpedo turns Enemy and is sent 50 units along +x over 3 seconds,
			// reversing launched()'s direction, then despawns.
			WaterBombControl waterBomb = (WaterBombControl)other.transform.parent.GetComponent(typeof(WaterBombControl));
			
			if(waterBomb != null && waterBomb.IsDeflecting())
			{
				torpedoType = TorpedoType.Enemy;
				
				movementTweener = HOTween.To(
					transform, 
					3, 
					new TweenParms().
						Prop(
							"localPosition", 
							new Vector3(50, 0, 0),
							true
						).
						Ease(EaseType.Linear).
						OnComplete(destroyTorpedo)
				);
			}
			else
			{
				PlayAnimation("Explosion Single");
			}
		}
		else if(((MiniZuluControl)other.gameObject.GetComponent(typeof(MiniZuluControl))))
		{
			explodeTorpedo();
		}
		else if(torpedoType == TorpedoType.Enemy && ((UnderwaterPlayerControl)other.gameObject.GetComponent(typeof(UnderwaterPlayerControl))) != null)
		{
			if(movementTweener != null)
				movementTweener.Kill();
			
			PlayAnimation("Explosion Single");
		}
	}
	
	public virtual void OnTriggerEnter(Collider collider)
	{	
		if(((UnderwaterRockControl)collider.gameObject.GetComponent(typeof(UnderwaterRockControl))) ||
			((SpaceRockControl)collider.gameObject.GetComponent(typeof(SpaceRockControl))) ||
			((SpaceMineControl)collider.gameObject.GetComponent(typeof(SpaceMineControl))) )
		{
			explodeTorpedo();
		}
		else if(((WaterBomberCollisionControl)collider.gameObject.GetComponent(typeof(WaterBomberCollisionControl))))
		{
			explodeTorpedo();
		}

	}
	
	public virtual void explodeTorpedo()
	{
		if(movementTweener != null)
			movementTweener.Kill();
		
		PlayAnimation("Explosion Single");
	}
	
	public virtual void PlayAnimation(string name) {
		((BoneAnimation)GetComponent(typeof(BoneAnimation))).Play(name);
        animationStartTime = Time.time;
        
        // Any name containing "Explosion" sets the exploding state through Invoke with zero delay
        // rather than directly; other names put the state back to Normal.
        if(name.Contains("Explosion"))
        	Invoke("SetExplodingState", 0);
        else
        	torpedoState = TorpedoState.Normal;
	}
	
	public virtual void SetExplodingState()
	{
		audio.PlayOneShot(underWaterExplosion);
		torpedoState = TorpedoState.Exploding;
	}
	
	/// <summary>
	/// Damage starts at 1 and grows by one per second since the last animation began. For example,
	/// 0.5 s after an explosion starts it returns 1.5.
	/// </summary>
	public virtual float GetCurrentDamage() {
		return Time.time - animationStartTime + 1;
	} 
	
	private void destroyTorpedo()
	{
		PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
	}
	
	/// <summary>
	/// Moves 50 units along -x from the current local position over timeToTravel seconds at
	/// constant speed, then despawns.
	/// </summary>
	public virtual void launched()
	{
		//move forward and die
		movementTweener = HOTween.To(
			transform, 
			timeToTravel, 
			new TweenParms().
				Prop(
					"localPosition", 
					new Vector3(-50,0,0),
					true
				).
				Ease(EaseType.Linear).
				OnComplete(destroyTorpedo)
		);
	}
}
