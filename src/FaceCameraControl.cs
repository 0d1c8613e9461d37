/*
 * Keeps this object facing the main camera by copying the camera's up direction and pointing its
 * forward along the camera's backward axis, at start and on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FaceCameraControl : MonoBehaviour
{
	private Camera target;

	// Use this for initialization
	public virtual void Start()
	{
		target = (Camera) GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		// Looking at a point one unit along the camera's back direction turns this object's
		// forward opposite to the camera's forward.
		transform.LookAt(transform.position + target.transform.rotation * Vector3.back,
			target.transform.rotation * Vector3.up);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		transform.LookAt(transform.position + target.transform.rotation * Vector3.back,
			target.transform.rotation * Vector3.up);
	}
}
