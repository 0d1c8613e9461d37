using UnityEngine;

/// <summary>
/// On a binja's "Approach Collider": the player coming near lets a knifer throw its knives.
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
		}
	}
}
