using UnityEngine;
using SmoothMoves;

/*
 * A script that controls a knife instance.
 * 
 * It handles the knife collisions, for example a collision with the player.
 * 
 * Cycle: It is spawned, waits until it touches some obstacle, plays its collide animation
 * and is despawned back to the "Effects" pool when the animation fires its event.
*/
public class KnifeControl : MonoBehaviour {
	
	private bool hit = false;
	private EffectsManagerControl effectsControl;
	
	public virtual void Awake () {
		effectsControl = (EffectsManagerControl) GameObject.Find ("EffectsManager").GetComponent (typeof(EffectsManagerControl));
		((BoneAnimation) GetComponent (typeof(BoneAnimation))).RegisterUserTriggerDelegate (onAnimEvent);
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		// Blocks repeat collisions until the animation event returns the knife to the pool.
		if (!hit) {
			if(collision.transform.gameObject.name.Contains("PlayerHolder")) {
				// When the player's onHit returns false, the knife moves to layer 23 and slides
				// left. It stays unhit, so later collisions are still handled.
				if (!((PlayerControl) collision.transform.GetComponent (typeof(PlayerControl))).onHit (transform.localScale.x * 2)){
					gameObject.layer = 23;	// Not damaging
					rigidbody.velocity = new Vector3(-10,0,0);
					return;
				}
				effectsControl.playImpact(transform.position, true);
			}
			else if(renderer.isVisible)
				effectsControl.playImpactNoEffect(transform.position, true);
			
			hit = true;
			
			rigidbody.velocity = new Vector3(0, 0, 0);
			((BoneAnimation) GetComponent (typeof(BoneAnimation))).Stop ();
			((BoneAnimation) GetComponent (typeof(BoneAnimation))).Play ("Knife Collide" + (Random.Range (0, 2) != 0 ? " 2" : ""));
			((Collider) GetComponent (typeof(Collider))).enabled = false;
		}
	}
	
	private void  onAnimEvent(UserTriggerEvent trigger)
	{
		// Resets hit and layer 9 before despawning, so the pooled knife spawns again as a damaging
		// one.
		hit = false;
		gameObject.layer = 9;
		PoolManager.Pools["Effects"].Despawn(transform);
	}
}
