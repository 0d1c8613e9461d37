using UnityEngine;

[System.Serializable]
public class PauseButtonControl : MonoBehaviour
{
	private InputControl inputControl;
	private UnderWaterInputControl underwaterInputControl;
	
	public virtual void Awake()
	{
		// Looked up while the input objects are still active; they may be switched off later.
		inputControl = (InputControl)FindObjectOfType(typeof(InputControl));
		underwaterInputControl = (UnderWaterInputControl)FindObjectOfType(typeof(UnderWaterInputControl));
	}
	
	/// <summary>
	/// Pauses, or resumes when already paused. togglePause(true) leaves the input control's paused
	/// flag set on resume, so it is cleared here.
	/// </summary>
	public virtual void OnClick()
	{
		GameSceneController gameControl = (GameSceneController)GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController));
		if (gameControl)
		{
			gameControl.togglePause(true);
			if (Time.timeScale != GameSceneController.PAUSE_TIMESCALE)
				inputControl.paused = false;
		}
		else
		{
			// The space and underwater scenes pause with timeScale 0.
			((SpaceGameControl)GameObject.Find("GameSceneManager").GetComponent(typeof(SpaceGameControl))).togglePause(true);
			if (Time.timeScale != 0)
				underwaterInputControl.paused = false;
		}
	}
}
