using UnityEngine;

/// <summary>
/// One of Pistol Daimyo's crows (crowHolderTemplate; child 0 holds the crow's BoneAnimation). The
/// boss builds three, brings each back with reset() on every summon and sends the living ones
/// diving with Attack(). A diving crow hurts the player on contact; a punch, kick or Face hit
/// kills it and counts towards the boss's crow achievement.
/// </summary>
[System.Serializable]
public class CrowDemonControl : MonoBehaviour {
	
	public float attackDamage = 1;
	public AudioClip deathSound;
	
	public bool dead;
	private bool attacking;
	
	private SmoothMoves.BoneAnimation boneAnimation;
	private EffectsManagerControl effectsControl;
	private PistolDaimyoController pistolDaimyo;
	
	public virtual void Awake() {
		boneAnimation = (SmoothMoves.BoneAnimation) transform.GetChild(0).GetComponent(typeof(SmoothMoves.BoneAnimation));
		effectsControl = (EffectsManagerControl) GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
		pistolDaimyo = (PistolDaimyoController) FindObjectOfType(typeof(PistolDaimyoController));
		
		// Built when the boss enters, but hidden and out of play until the first summon.
		dead = true;
		gameObject.SetActive(false);
	}
	
	public virtual void reset() {
		CancelInvoke("hide");
		dead = false;
		attacking = false;
		gameObject.SetActive(true);
		collider.enabled = true;
		boneAnimation.Play("Idle");
	}
	
	/// <summary>
	/// The dive itself is the boss's "CrowNAnimation"; this only makes the crow harmful until it
	/// hits the player once or dies.
	/// </summary>
	public virtual void Attack() {
		if (dead) return;
		attacking = true;
	}
	
	public virtual void OnTriggerEnter(Collider collider) {
		if (dead) return;
		
		string limbNameString = collider.gameObject.name.Split('(')[0];
		
		if (collider.CompareTag("Player")) {
			if (attacking) {
				attacking = false;
				((PlayerControl) collider.gameObject.GetComponent(typeof(PlayerControl))).onHit(attackDamage, this);
				effectsControl.playImpact(transform.position, true);
			}
		// As for the boss: a fist or foot counts once per swing and only while going out; "Face"
		// always counts.
		} else if ((limbNameString.Contains("Fist") || limbNameString.Contains("Foot")) &&
		    (!((BravomanLimbControl) collider.GetComponent(typeof(BravomanLimbControl))).didHit &&
		    ((BravomanLimbControl) collider.GetComponent(typeof(BravomanLimbControl))).isAttackingForward()) ||
		    limbNameString == "Face") {
			if (limbNameString != "Face")
				((BravomanLimbControl) collider.GetComponent(typeof(BravomanLimbControl))).didHit = true;
			
			effectsControl.playImpact(transform.position);
			pistolDaimyo.onCrowPunched();
			playDeath();
		}
	}
	
	/// <summary>
	/// Also called by the boss when it dies and by the player's special; only a punch counts as
	/// punched. Does nothing to a crow that is already dead or not yet summoned.
	/// </summary>
	public virtual void playDeath() {
		if (dead) return;
		dead = true;
		attacking = false;
		collider.enabled = false;
		boneAnimation.Play("Death");
		if (audio && deathSound) audio.PlayOneShot(deathSound);
		Invoke("hide", 1f);
	}
	
	public virtual void hide() {
		gameObject.SetActive(false);
	}
}
