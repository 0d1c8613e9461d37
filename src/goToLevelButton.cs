using UnityEngine;
using System;
//This is a script used for buttons that leads to  a certain scene in the game. 
[System.Serializable]
public class goToLevelButton : MonoBehaviour {

	//level to enter when the button is pressed
	public string levelToLoad;
	
	/*
	 * When the button is clicked it would check if the name of the level is "HomeScene". 
	 * If it is the case we ensure we that the achievements are saved as we leave the gameplay scene,
	 * then the player's parts are commited. 
	 * We then store the name of the level we want to load
	 * and load the levelloader, which would load the appropriate scene 
	 * */  
	public virtual void OnClick ()
	{
			if(levelToLoad == "HomeScene")
			{
				// Saving and committing happen only when heading home, before the scene is
				// unloaded.
				Achievements.saveAchievements();
				SharedState.CommitParts();
			}
			
			// The level loader scene reads this key to decide which scene to open, so it must be
			// set before loading.
			PlayerPrefs.SetString("levelToLoad",levelToLoad);
			Application.LoadLevel("levelLoader");
	}
}
