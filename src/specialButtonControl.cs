using UnityEngine;

[System.Serializable]
public class specialButtonControl : MonoBehaviour
{
	private InputControl inputControl;
	
	public virtual void Awake()
	{
		inputControl = (InputControl)GameObject.Find("Input").GetComponent(typeof(InputControl));
	}
	
	/// <summary>
	/// The special starts on the press only; releasing the button does nothing.
	/// </summary>
	public virtual void OnPress (bool isDown)
	{
		if(isDown)
		{
			inputControl.specialPressed();
		}
	}

	public virtual void Main()
	{
	}
}
