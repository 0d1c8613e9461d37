/*
 * Reports grounding to the parent's BinjaControl. Overlapping platforms are counted, so grounding
 * turns on at the first platform entered and turns off only when the last one is left.
 */
using UnityEngine;
using System;

[Serializable]
public class BinjaLandingPadColliderControl : MonoBehaviour
{

	private BinjaControl binjaControl;
	private int platformCount = 0;

	public virtual void Start ()
	{
		binjaControl = (BinjaControl)transform.parent.GetComponent (typeof(BinjaControl));
	}
	
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name.StartsWith ("Platform")) {
				platformCount++;
				if(platformCount == 1){
				binjaControl.setOnGround (true);
					}
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name.StartsWith ("Platform")) {
			platformCount--;
			if(platformCount == 0){
			binjaControl.setOnGround (false);
				}	
		}
	}
}
