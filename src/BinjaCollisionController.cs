/*
 * Passes hits on one body part of a Binja enemy to the parent BinjaControl, and plays a spark or a
 * plain impact depending on whether that part is vulnerable.
 */
using UnityEngine;

[System.Serializable]
public class BinjaCollisionController : MonoBehaviour
{
	public BodyPart bodyPart;

	private BinjaControl binjaControl;
	private EffectsManagerControl effectsControl;
	private PlayerControl playerControl;
	private BravomanLimbControl bravomanLimbControl;

	public virtual void Awake()
	{
		binjaControl = (transform.parent.GetComponent (typeof(BinjaControl))) as BinjaControl;
		effectsControl = GameObject.Find ("EffectsManager").GetComponent (typeof(EffectsManagerControl)) as EffectsManagerControl;
		playerControl = FindObjectOfType (typeof(PlayerControl)) as PlayerControl;
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		// Drops everything from the first '(' so instance names such as Fist(Clone) compare by
		// their base name.
		string objectNamePrefix = collider.gameObject.name.Split('(')[0];
		BravomanLimbControl limbControl = null;
		if (objectNamePrefix.Contains("Fist") || objectNamePrefix.Contains("Foot")) {
			limbControl = collider.GetComponent (typeof(BravomanLimbControl)) as BravomanLimbControl;
		}
		// && binds tighter than ||: a Fist or Foot counts only while its didHit is false and it is
		// attacking forward, while the player's Face or torso colliders always count.
		if ((objectNamePrefix.Contains("Fist") || objectNamePrefix.Contains("Foot")) && (!limbControl.didHit && limbControl.isAttackingForward()) || (objectNamePrefix == "Face" || objectNamePrefix == "torso")) {
			if (objectNamePrefix != "Face" && objectNamePrefix != "torso") {
				// Setting didHit makes later contacts by the same limb fail the test above while
				// the flag stays set.
				limbControl.didHit = true;
			} else {
				// Body contact is reported to the player; a Top part sends BinjaTopBody.
				playerControl.onAlphamanLaserHit("Binja" + bodyPart.ToString() + "Body");
			}

			if (bodyPart == BodyPart.Top) {
				binjaControl.onHit("top");
				// Vulnerability is checked after onHit has run.
				if (binjaControl.isVulnerable ("top")) {
					effectsControl.playImpact (transform.position);
				} else {
					effectsControl.playImpactNoEffect (transform.position);
				}
			} else {
				binjaControl.onHit("bottom");
				if (binjaControl.isVulnerable ("bottom")) {
					effectsControl.playImpact (transform.position);
				} else {
					effectsControl.playImpactNoEffect (transform.position);
				}
			}
		}
	}

	public void Main()
	{
	}
}
