/*
 * Skip button that asks the Bravomaster intro cutscene controller to advance to the next level.
 */
using UnityEngine;
[System.Serializable]
public class skipBMSTREndingCutscene : MonoBehaviour {
	
	introBravomasterCutsceneController BMSTRController;

	/// <summary>
	/// Found once by object name, so OnClick relies on Start having run.
	/// </summary>
	public virtual void Start () 
	{BMSTRController = (introBravomasterCutsceneController)GameObject.Find("Bravomaster Intro CutScene Controller").GetComponent(typeof(introBravomasterCutsceneController));}
	
	
	public virtual void OnClick () 
	{ BMSTRController.goToNextLevel(); }

	
}
