/*
 * Runs one pooled underwater enemy that follows the player, attacks it, fades near a mouth point
 * and explodes. After spawning it steps toward the player's height every half second, and it
 * leaves the pool once it falls 30 units behind. Animations take a priority order: a steady
 * animation (Idle) and at most one event animation (ATK or Explode). An event animation ends at
 * its next user trigger, and for Explode that trigger despawns the enemy. DespawnEnemy stops the
 * timer and the tween before returning the object to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using SmoothMoves;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

[System.Serializable]
public class MiniZuluControl : MonoBehaviour
{
	/// <summary>
	/// Higher numbers win, so an event animation can only be replaced by one of strictly higher
	/// priority; Main fills it in during Awake.
	/// </summary>
	private Dictionary<string, int> animationPriority = new Dictionary<string, int>();
	private string currentEventAnimation;
	/// <summary>
	/// The animation to go back to when an event animation ends.
	/// </summary>
	private string currentSteadyAnimation = "Idle";
	/// <summary>
	/// Holds only the latest lane-switch sequence, so DespawnEnemy can stop a tween that is still
	/// running.
	/// </summary>
	private Sequence tweenerSeq;
	private Transform playerTransform;
	public ZuluSpaceControl zuluControl;
	private UnderwaterEffectsController effectsControl;
	
	public virtual void Awake()
	{
		Main();
		playerTransform = GameObject.Find("Player").transform;
		effectsControl = (UnderwaterEffectsController)FindObjectOfType(typeof(UnderwaterEffectsController));
		((BoneAnimation)GetComponent(typeof(BoneAnimation))).RegisterUserTriggerDelegate(onAnimEvent);
	}
	
	public virtual void OnSpawned()
	{
		currentEventAnimation = null;
		rigidbody.velocity = Vector3.zero;
		transform.localScale = new Vector3(-1f, 1f, 1f);
		collider.enabled = true;
		// After 3 seconds FollowPlayer runs every 0.5 seconds until DespawnEnemy cancels it.
		InvokeRepeating("FollowPlayer", 3, 0.5f);
	}
	
	public virtual void LateUpdate()
	{
		// An enemy more than 30 units past the player on x is despawned; for example with the
		// player at x 10 this happens past x 40.
		if(transform.localPosition.x > (playerTransform.localPosition.x + 30))
		{
			DespawnEnemy();
		}
		else
		{
			var distance = Vector3.Distance(zuluControl.getMouthPosition(), transform.localPosition);
		
			if(distance < 6)
			{
				// Grey is 0.2 per unit of distance, capped at 1: at 2.5 units the colour is 0.5
				// and half transparent, and from 5 to 6 units it is fully opaque.
				var newGrey = 0.2f * distance;
				
				if(newGrey > 1) newGrey = 1;
				
				renderer.material.color = new Color(newGrey, newGrey, newGrey, newGrey);
			}
		}
	}
	
	private void FollowPlayer()
	{
		var modefier = 0;
		
		// A dead band of one unit either side of the player's parent height stops it from moving
		// back and forth.
		if(transform.localPosition.y > playerTransform.parent.localPosition.y + 1)
		{
			modefier = -1;
		} else if(transform.localPosition.y < playerTransform.parent.localPosition.y - 1) {
			modefier = 1;
		}
		else
		{
			modefier = 0;
		}
		
		if(modefier != 0)
		{
			tweenerSeq = new Sequence(new SequenceParms().OnComplete(laneSwtichDone));
			// Moves 3 units toward the player over 0.4 seconds; for example at y 5 with the parent
			// at y 0 it tweens to y 2.
			tweenerSeq.Append(HOTween.To(transform, 0.4f, "localPosition", new PlugVector3Y(transform.localPosition.y + (3 * modefier))));
			tweenerSeq.Play();
		}
	}
	
	private void laneSwtichDone()
	{
		
	}

	public virtual void DistanceTrigger (string name)
	{
		if(name == "Player")
		{
			playAnimation("ATK");
			
			// The enemy's x velocity becomes the opposite of the player's, so a player moving at
			// 10 gives the enemy -10.
			var newX = -playerTransform.rigidbody.velocity.x;
			
			Vector3 tempV = rigidbody.velocity;
			tempV.x = newX;
			rigidbody.velocity = tempV;
		}
	}

	public virtual void playAnimation (string name)
	{
		// While an event animation plays, Idle is only stored as the steady animation and starts
		// when that event ends.
		if(name == "Idle") {
			if(string.IsNullOrEmpty(currentEventAnimation))
			{
				if(!string.IsNullOrEmpty(currentSteadyAnimation)) 
					((SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentSteadyAnimation);
				((SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(name);
			}
			
			currentSteadyAnimation = name;
		}
		else if(string.IsNullOrEmpty(currentEventAnimation) || (animationPriority[currentEventAnimation] < animationPriority[name]))
		{
			if(!string.IsNullOrEmpty(currentEventAnimation))
				((SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentEventAnimation);
			currentEventAnimation = name;
			((SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(name);
		}
	}
	
	private void onAnimEvent(UserTriggerEvent trigger)
	{
		// Any user trigger during an event animation ends it.
		if(!string.IsNullOrEmpty(currentEventAnimation))
		{
			if(currentEventAnimation == "Explode")
				DespawnEnemy();
			else
			{
				((SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation))).Stop(currentEventAnimation);
				currentEventAnimation = null;
				((SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation))).Play(currentSteadyAnimation);
			}
		}
	}
	
	public virtual void OnCollisionEnter( Collision other )
	{
		if(!gameObject.activeInHierarchy) return;
		
		if(other.gameObject.GetComponent(typeof(TorpedoControl)))
		{
			playAnimation("Explode");
			// Turning the collider off stops further hits while Explode plays.
			collider.enabled = false;
		}
		else if(other.gameObject.GetComponent(typeof(SpacePlayerControl)))
		{
			effectsControl.playExplosion(transform.position);
			playAnimation("Explode");
			collider.enabled = false;
		}
	}
	
	public virtual void DespawnEnemy()
	{
		collider.enabled = false;
		transform.localScale = new Vector3(0f, 0f, 0f);
		
		CancelInvoke("FollowPlayer");
		
		// Stops an unfinished lane switch so it cannot move the object after it returns to the
		// pool.
		if(tweenerSeq != null) tweenerSeq.Kill();
		
		if(gameObject.activeInHierarchy) 
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);
	}
	
	public virtual void Main()
	{
		animationPriority["Idle"] = 0;
		animationPriority["ATK"] = 1;
		animationPriority["Explode"] = 2;
	}
}
