using UnityEngine;

/*
 * This controls the missile behavior.
 * It explodes and is despawned when it hits something, damaging the player on contact,
 * and can be destroyed by the player's fists, feet, face or torso.
*/
public class MissileControl : MonoBehaviour {
	
	private EffectsManagerControl effectsManager;
	
	public virtual void Start () {
		effectsManager = (EffectsManagerControl) GameObject.Find ("EffectsManager").GetComponent (typeof(EffectsManagerControl));
	}
	
	public virtual void OnCollisionEnter(Collision collisionInfo) {
		// Ignores collision callbacks once the missile has been deactivated by a despawn.
		if (!gameObject.activeInHierarchy) return;
		
		// Hits on the BinjaMachine Holder are ignored, so the missile flies on.
		if (collisionInfo.gameObject.name != "BinjaMachine Holder") {
			OnHit ();
			
			// The missile is despawned before the player takes damage.
			if (collisionInfo.gameObject.CompareTag ("Player"))
				((PlayerControl)collisionInfo.gameObject.GetComponent (typeof(PlayerControl))).onHit ();				
		}
	}
	
	public virtual void OnTriggerEnter(Collider collision) {
		// Ignores trigger callbacks once the missile has been deactivated by a despawn.
		if (!gameObject.activeInHierarchy) return;
		
		// Fist and Foot match as substrings. Face and torso must match exactly, case included.
		if(collision.collider.name.Contains("Fist") || collision.collider.name.Contains("Foot") ||
		   collision.collider.name == "Face" || collision.collider.name == "torso")
			OnHit();
	}
	
	public virtual void OnHit() {
		// The explosion plays only when visible; the despawn always happens.
		if(renderer.isVisible)
			effectsManager.playMissileExplosion(transform.position);
		
		PoolManager.Pools["Effects"].Despawn(transform);
	}
}
