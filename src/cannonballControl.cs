/*
 * Handles a cannonball that explodes on any collision and hurts the player if it hits one. Hitting
 * a collider named with Fist or Foot, or named exactly Face, as a trigger also explodes it, but
 * deals no damage.
 */
using UnityEngine;

[System.Serializable]
public class cannonballControl : MonoBehaviour
{
	private EffectsManagerControl effectsControl;
	
	public virtual void Start()
	{
		effectsControl = (EffectsManagerControl)GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.CompareTag("Player"))
		{
			((PlayerControl)collision.collider.gameObject.GetComponent(typeof(PlayerControl))).onHit(this);
			// The impact effect is placed at the first contact point.
			effectsControl.playImpact(collision.contacts[0].point, true);
		}
		// Runs for every collision, so the ball is destroyed whatever it hits.
		OnHit();
	}
	
	public virtual void OnTriggerEnter(Collider collision)
	{
		if(collision.collider.name.Contains("Fist") || collision.collider.name.Contains("Foot") || collision.collider.name == "Face") 
		    OnHit();
	}
	
	public virtual void OnHit()
	{
		effectsControl.playBombExplosion(transform);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
