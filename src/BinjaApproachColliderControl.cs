using UnityEngine;

/// <summary>
/// On a binja's "Approach Collider": the player coming near lets a knifer throw its knives; the player's fist or
/// foot coming in on a strike lets a defensive katana binja leap back.
/// </summary>
[System.Serializable]
public class BinjaApproachColliderControl : MonoBehaviour
{
	private BinjaControl binjaControl;

	public virtual void Start()
	{
		binjaControl = (BinjaControl) transform.parent.GetComponent (typeof(BinjaControl));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			binjaControl.onPlayerApproach();
		} else if ((other.name.Contains("Fist") || other.name.Contains("Foot")) && ((BravomanLimbControl) other.GetComponent(typeof(BravomanLimbControl))).isAttackingForward()) {
			binjaControl.StartCoroutine(binjaControl.onPlayerAttackApproach());
		}
	}
}
