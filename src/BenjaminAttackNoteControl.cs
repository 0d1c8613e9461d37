using UnityEngine;

/// <summary>
/// Benjamin's note projectile, spawned from the "Effects" pool by
/// EffectsManagerControl.playBenjaminNoteAttack. It flies at the spot where the player was when it
/// was fired and hurts the player on contact (a parry turns that into a meter bonus). A punch, kick
/// or special knocks it out.
/// </summary>
[System.Serializable]
public class BenjaminAttackNoteControl : MonoBehaviour {
	
	public float damage = 1;
	public float speed = 10;
	/// <summary>
	/// Seconds before a note that hit nothing goes back to the pool.
	/// </summary>
	public float lifeTime = 4;
	
	private Vector3 velocity;
	private EffectsManagerControl effectsControl;
	
	public virtual void Start () {
		effectsControl = (EffectsManagerControl) GameObject.Find ("EffectsManager").GetComponent (typeof(EffectsManagerControl));
	}
	
	public virtual void OnSpawned () {
		// Aimed once, when fired; it does not follow the player afterwards.
		Vector3 target = GameObject.FindWithTag("Player").transform.position;
		velocity = (target - transform.position) / Vector3.Distance(target, transform.position) * speed;
		Invoke("DespawnNow", lifeTime);
	}
	
	public virtual void OnDespawned () {
		CancelInvoke();
	}
	
	public virtual void Update () {
		transform.position = transform.position + velocity * Time.deltaTime;
	}
	
	public virtual void OnTriggerEnter(Collider collision) {
		// Ignores trigger callbacks once the note has gone back to the pool.
		if (!gameObject.activeInHierarchy) return;
		
		if (collision.CompareTag("Player")) {
			((PlayerControl)collision.gameObject.GetComponent (typeof(PlayerControl))).onHit(damage, this);
			effectsControl.playImpact(transform.position, true);
			DespawnNow();
		}
		else if(collision.name.Contains("Fist") || collision.name.Contains("Foot") || collision.name == "Face")
			OnHit();
	}
	
	public virtual void OnHit() {
		effectsControl.playImpact(transform.position);
		DespawnNow();
	}
	
	public virtual void DespawnNow() {
		if (gameObject.activeInHierarchy) PoolManager.Pools["Effects"].Despawn(transform);
	}
}
