/*
 * Passes an NGUI press on the jump button to InputControl, calling jumpPressed on press and
 * jumpReleased on release.
 */
using UnityEngine;

[System.Serializable]
public class jumpButtonControl : MonoBehaviour
{
	private InputControl inputControl;
	
	public virtual void Awake()
	{
		inputControl = (InputControl)GameObject.Find("Input").GetComponent(typeof(InputControl));
	}
	
	public virtual void OnPress (bool isDown)
	{
		var mouseDown = true;
		if(isDown == mouseDown)
		{
			inputControl.jumpPressed();
		} else {
			inputControl.jumpReleased();
		}
	}
	
	public virtual void Main()
	{
	}
}
