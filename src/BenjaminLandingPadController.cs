/*
 * Counts platforms overlapping the boss's landing trigger, by objects whose name's first word is
 * Platform, so the parent's setOnGround fires only when the first one enters and setOffGround only
 * when the last one leaves.
 */
using UnityEngine;

[System.Serializable]
public class BenjaminLandingPadController : MonoBehaviour
{
	private int platformCounter;

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name.Split(' ')[0] == "Platform") {
			platformCounter--;
			if (platformCounter == 0) {
				((transform.parent.gameObject.GetComponent (typeof(BenjaminControl))) as BenjaminControl).setOffGround();
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name.Split(' ')[0] == "Platform") {
			platformCounter++;
			if (platformCounter == 1) {
				((transform.parent.gameObject.GetComponent (typeof(BenjaminControl))) as BenjaminControl).setOnGround();
			}
		}
	}

	public void Main()
	{
	}
}
