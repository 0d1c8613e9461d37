/*
 * Turns its collider into a trigger that starts the parent BinjaControl's behaviors whenever a
 * Player-tagged object enters, calling startBehaviors again on each entry.
 */
using UnityEngine;

[System.Serializable]
public class BinjaBehaviorTriggerControl : MonoBehaviour
{
	private BinjaControl binjaControl;

	public virtual void Start()
	{
		collider.isTrigger = true;
		binjaControl = (transform.parent.GetComponent (typeof(BinjaControl))) as BinjaControl;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			binjaControl.startBehaviors();
		}
	}

	public void Main()
	{
	}
}
