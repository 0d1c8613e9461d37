using UnityEngine;
using System.Collections;

/// <summary>
/// Controller of the "levelLoader" scene that every scene switch goes through: swaps in the assets
/// of the scene named by the levelToLoad pref, then loads it.
/// </summary>
[System.Serializable]
public class LevelLoaderControl : MonoBehaviour
{
	// The scene loaded last, by this loader or by GameInitilization.
	public static string loadedLevel;
	
	public virtual IEnumerator Start()
	{
		string target = PlayerPrefs.GetString("levelToLoad");
		// swapAssets picks the home scene's assets when no level is set, so the home scene is loaded.
		if(string.IsNullOrEmpty(target))
			target = "HomeScene";
		
		ResolutionSwitcherControl switcher = GameObject.Find("ResolutionSwitcherPrefab").GetComponent<ResolutionSwitcherControl>();
		StartCoroutine(switcher.swapAssets(target));
		
		// Waits frame by frame until the asset swap is done.
		while(!switcher.done){
			yield return new WaitForEndOfFrame();
		}
		
		loadedLevel = target;
		Application.LoadLevel(target);
	}
}
