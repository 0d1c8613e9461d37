/*
 * On click, this saves the target level name under a PlayerPrefs key, then loads the levelLoader
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class gotToGame : MonoBehaviour {
	
	
	public string levelToLoad;
	
	public virtual void OnClick ()
	{
		PlayerPrefs.SetString("levelToLoad", levelToLoad);
		Application.LoadLevel("levelLoader");
	}
}
