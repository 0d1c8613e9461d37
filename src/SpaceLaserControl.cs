/*
 * Keeps the object at followTransform plus offsetVector on each physics step and spins it about
 * its Y axis.
 */
using UnityEngine;

[System.Serializable]

public class SpaceLaserControl  : MonoBehaviour {
	public Transform followTransform;
	public Vector3 offsetVector;

	public  void setFollowTransform ( Transform follow  ){
		followTransform = follow;
		transform.position = followTransform.position + offsetVector;
	}
	
	
	public void  FixedUpdate (){
		transform.position = followTransform.position + offsetVector;
	}
	
	public  void  LateUpdate (){
		// One degree per frame, so the spin speed follows the frame rate.
		transform.Rotate(0, 1, 0);
	}
}
