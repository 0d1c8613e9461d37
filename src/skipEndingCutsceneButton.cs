using UnityEngine;
/*
 * Skips the ending cutscene and goes directly
 * to the home scene, flagged to show the credits.
 * */
[System.Serializable]
public class skipEndingCutsceneButton : MonoBehaviour {

	public virtual void OnClick ()
	{
		// Set before loading so the home scene opens at the credits.
		PlayerPrefs.SetInt("DirectToCredits", 1); //prevents the player to be able to be set into the Title screen
		PlayerPrefs.SetString("levelToLoad", "HomeScene");
        Application.LoadLevel("levelLoader");
	}
}
