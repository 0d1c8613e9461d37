/*
 * Runs one pooled asteroid. On spawn it picks a random sprite and spin and tweens down to y -30.
 * Each late update it faces the main camera, fades and brightens with distance to the player, and
 * returns to the pool once 30 units past the player in x. When the player or a torpedo touches it,
 * it breaks, and rocks above scale 5 spawn 2 to 5 half-size fragments.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;


public class SpaceRockControl : MonoBehaviour
{
	private Tweener movementTweener;
	
	private float rotationZ;
	private float rotationSpeedZ;
	
	/// <summary>
	/// 0 large, 1 medium, 2 small; derived from the sprite number and used for damage and fragment
	/// size.
	/// </summary>
	private int rockSize;

	private  Camera target;
	private  Transform playerTransform;
	
	private Transform rockPrefab;
	
	private UnderwaterEffectsController effectControl;
	
	private SpaceGameControl gameControl;
	
	public void Awake()
	{
		target = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
		playerTransform = GameObject.Find("Player").transform;
		effectControl = (UnderwaterEffectsController)FindObjectOfType(typeof(UnderwaterEffectsController));
		gameControl = (SpaceGameControl)FindObjectOfType(typeof(SpaceGameControl));
	}
	
	public void Start()
	{
		rockPrefab = PoolManager.Pools["UnderwaterObjects"].prefabs["SpaceRock"];
	}
	
	public void OnSpawned()
	{
		if(movementTweener != null)
			movementTweener.Kill();
					
		// Random 10 to 20 s descent; any older tween is killed first because pooled rocks are
		// reused.
		movementTweener = HOTween.To(transform, UnityEngine.Random.Range(10f,20f), new TweenParms().Prop("localPosition", new PlugVector3Y(-30)));
	
		RandomRock(0);
		
		transform.localScale = new Vector3(20,20,0);
		
		(GetComponent(typeof(Collider)) as Collider).enabled = true;
		
		rotationZ = 0;
		rotationSpeedZ = UnityEngine.Random.Range(-0.5f,0.5f);
		
		target = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
		renderer.material.color = new Color(1,1,1,0);
		
	}
	
	/// <summary>
	/// Picks a size class from sizeOrSmaller up to 2, then a sprite within it; since rockSize comes
	/// from the sprite, a fragment is never larger than its parent, e.g. parent size 1 yields
	/// sprites 2 to 5 and size 1 or 2.
	/// </summary>
	public void RandomRock(int sizeOrSmaller)
	{
		int sizeClass = UnityEngine.Random.Range(sizeOrSmaller,3);
		int spriteNumber = 0;
		switch(sizeClass)
		{
			//large
			case 0:
			spriteNumber = UnityEngine.Random.Range(1,6);
			break;
			
			//medium
			case 1:
			spriteNumber = UnityEngine.Random.Range(2,6);
			break;
			
			//small
			case 2:
			spriteNumber = UnityEngine.Random.Range(4,6);
			break;
		}
		(GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite("asteroid_0"  +  spriteNumber);



		

		
		if(spriteNumber == 1)
			rockSize = 0;
		else if(spriteNumber < 4)
			rockSize = 1;
		else
			rockSize = 2;
	}

	public void LateUpdate()
	{
		if( transform.localPosition.x > playerTransform.localPosition.x + 30)
		{
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);

		}else{
			rotationZ += rotationSpeedZ;

			transform.LookAt(transform.position + (target.transform.rotation * Vector3.back), target.transform.rotation * Vector3.up);
			transform.Rotate(0,0,rotationZ);

			
			
			var dist = Vector3.Distance(playerTransform.position,transform.position);
			
			if(dist > 5)
			{
				// Applies only beyond 5 units, e.g. at 40 units alpha is 0.5 and red and green are
				// 0.4; light is capped at 1 and blue is untouched.
				var alpha = 0.025f*(60 - dist);
				var light = 0.015f*(60 - dist)+0.1f;
				
				var color = renderer.material.color;
				color.a = alpha;
				renderer.material.color = color;
				
				if(light > 1)
				{
					light = 1;
				}
				
				var redLitColor = renderer.material.color;
				redLitColor.r = light;
				renderer.material.color = redLitColor;
				
				
				var greenLitColor = renderer.material.color;
				greenLitColor.g = light;
				renderer.material.color = greenLitColor;

			}
		}
	}
	


	
	public void OnTriggerEnter(Collider collider)
	{
		// Ignores triggers reaching a rock that is not active in the hierarchy.
		if(!gameObject.activeInHierarchy)
			return;
		
		
		if((collider.gameObject.GetComponent(typeof(IUnderwaterPlayerControl)) != null) || ((collider.gameObject.GetComponent(typeof(TorpedoControl)) as TorpedoControl) != null))
		{
			// The explosion shows only when the player hits it, scaled to the rock: 1 at scale 20.
			if((collider.gameObject.GetComponent(typeof(TorpedoControl)) as TorpedoControl) == null)
				effectControl.playExplosion(transform.position, (transform.localScale / 20));
			
			(GetComponent(typeof(Collider)) as Collider).enabled = false;
			
			
			movementTweener.Kill();
			
			
			// Scale 20 splits into 10s, those into 5s, and 5s no longer split.
			if(transform.localScale.x > 5)
			{
				int toSpawn = UnityEngine.Random.Range(2,6);
				Transform child = null;
				for(int i = 0; i < toSpawn; i++)
				{
					child = PoolManager.Pools["UnderwaterObjects"].Spawn(rockPrefab);

					(child.GetComponent(typeof(SpaceRockControl)) as SpaceRockControl).StartDelayedTrigger();
					
					child.parent = gameControl.transform;
					child.localPosition =  new Vector3(UnityEngine.Random.Range(-2f,2f),UnityEngine.Random.Range(-2f,2f),0) + transform.localPosition;
		
					child.localScale = new Vector3(transform.localScale.x/2,transform.localScale.y/2,0);

					(child.GetComponent(typeof(SpaceRockControl)) as SpaceRockControl).RandomRock(rockSize);
				
				}
			}
			
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
		}
	}
	
	/// <summary>
	/// Equals scale/20 divided by rockSize+1, e.g. 1 for a full large rock, 0.25 for a medium
	/// fragment at scale 10.
	/// </summary>
	public float GetDamage()
	{
		return ((transform.localScale.x/20) * (3f/(rockSize+1f))/3f);
	}

	/// <summary>
	/// Fragments appear within 2 units of whatever broke their parent, so their collider stays off
	/// for 0.1 s.
	/// </summary>
	public void StartDelayedTrigger()
	{
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		Invoke("enableTrigger",0.1f);
	}
	
	public void enableTrigger()
	{
		(GetComponent(typeof(Collider)) as Collider).enabled = true;
	}
}
