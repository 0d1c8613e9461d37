/*
 * Applies the render queue set in the inspector to this object's material once, at start.
 */
using System;
using UnityEngine;

[Serializable]
public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue;

	// Use this for initialization
	public virtual void Start()
	{
		renderer.material.renderQueue = renderQueue;
	}
}
