using UnityEngine;

/// <summary>
/// On the player's Fist and Foot. PlayerControl marks the limb as attacking while it goes out and
/// clears didHit at the start of each strike; enemies set didHit so one strike hits only once.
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
}
