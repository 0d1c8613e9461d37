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
	/// Has no isDown parameter, so it takes no notice of press or release state.
	/// </summary>
	public virtual void OnPress ()
	{
		inputControl.specialPressed();
	}

	public virtual void Main()
	{
	}
}
