using UnityEngine;
/*When the button to Skip is clicked, determine and calls the
 * cutscenecontroller to proceed to the next phase of the game.
 * */
[System.Serializable]
public class skipEpilogueCutscene : MonoBehaviour {

	//handles the cutscene information
	public bonusCutSceneController epilogueCutsceneControl;

	/// <summary>
	/// The controller is assigned in the inspector.
	/// </summary>
	public virtual void OnClick()
	{epilogueCutsceneControl.pressedSkip();}
}
