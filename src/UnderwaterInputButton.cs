using UnityEngine;

/// <summary>
/// Underwater UI button (up, down or boost); SpaceGameControl enables and disables them all
/// through their UIButton.
/// </summary>
[System.Serializable]
public class UnderwaterInputButton : MonoBehaviour
{
	public UnderwaterInputButtonType buttonType;
	
	private UnderWaterInputControl inputControl;
	
	public virtual void Awake()
	{
		inputControl = (UnderWaterInputControl)FindObjectOfType(typeof(UnderWaterInputControl));
	}
	
	/// <summary>
	/// Acts on the press only; the release does nothing.
	/// </summary>
	public virtual void OnPress (bool isDown)
	{
		if(!isDown)
			return;
		
		if(buttonType == UnderwaterInputButtonType.Up)
		{
			inputControl.moveUp();
		} else if(buttonType == UnderwaterInputButtonType.Down) {
			inputControl.moveDown();
		} else if(buttonType == UnderwaterInputButtonType.Boost) {
			inputControl.acellerate();
		}
	}
}
