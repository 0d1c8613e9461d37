using UnityEngine;

/// <summary>
/// On the player's Fist and Foot. PlayerControl marks the limb as attacking while it goes out and
/// clears didHit at the start of each strike; enemies set didHit so one strike hits only once. The fist grapples the
/// grapple points it reaches.
/// </summary>
[System.Serializable]
public class BravomanLimbControl : MonoBehaviour
{
	public bool didHit;
	private bool attackingForward;
	
	/// <summary>
	/// True from the start of a punch or kick until the limb starts coming back.
	/// </summary>
	public virtual bool isAttackingForward()
	{
		return attackingForward;
	}
	
	public virtual void onAttacking()
	{
		attackingForward = true;
	}
	
	public virtual void onDoneAttacking()
	{
		attackingForward = false;
	}
	
	/// <summary>
	/// The fist going out onto a grapple point ("Grapple Point ...") grapples it.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (attackingForward && name.Contains("Fist") && other.name.StartsWith("Grapple Point")) {
			((PlayerControl) FindObjectOfType(typeof(PlayerControl))).grapple(other.gameObject);
		}
	}
}
