/*
 * Tells the parent BinjaControl whether its body is pressed against something in front.
 */
using UnityEngine;

[System.Serializable]
public class BinjaBodyColliderControl : MonoBehaviour
{
	private int collidingFrontCount;
	private BinjaControl binjaControl;
	private bool isColliding;
	private float lastTriggered = 0;

	public virtual void Start()
	{
		binjaControl = (transform.parent.GetComponent (typeof(BinjaControl))) as BinjaControl;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only FrontColliderControl objects are counted, so setCollidingFront(false) comes when
		// the last of them leaves.
		if (!!other.GetComponent (typeof(FrontColliderControl))) {
			collidingFrontCount++;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// A lastTriggered of 0 means it never fired; after that, lasting contact with a front
		// collider or the player resends true at most once a second.
		if (lastTriggered == 0 || Time.time - lastTriggered > 1) {
			if (!!other.GetComponent (typeof(FrontColliderControl)) || !!other.GetComponent (typeof(PlayerControl))) {
				lastTriggered = Time.time;
				binjaControl.setCollidingFront (true);
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (!!other.GetComponent (typeof(FrontColliderControl))) {
			collidingFrontCount--;
			if (collidingFrontCount == 0) {
				binjaControl.setCollidingFront (false);
			}
		}
	}

	public void Main()
	{
	}
}
