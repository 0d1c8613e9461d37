/*
 * Runs once at startup. Start sets screen, store and PlayerPrefs defaults, then asks
 * checkForUpdates whether any needed asset bundle is missing from Unity's cache. If one is
 * missing, it loads the downloader scene. Otherwise assetLoad waits for ResolutionSwitcherControl
 * to swap assets, loads HomeScene additively, and then destroys the initialization UI and this
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameInitilization : MonoBehaviour
{
	AsyncOperation loader;
	
	int fileIndex = 1;
	WWW www;
	
	public TextAsset assetBundleListIOS;
	public TextAsset assetBundleListAndroid;
	
	
	private List<BravomanAssetBundle> assetBundles;

	private bool willNeedToUpdate = false;
	

	
	public bool checkForUpdates()
	{
		TextAsset listOfAssetBundles = assetBundleListAndroid;
		
		var assetDefinitionString = listOfAssetBundles.text;
		// One line per bundle in the form "version/name", empty lines skipped; a line with no '/' or
		// a version that is not an integer throws.
		var assetBundleDefinitions = assetDefinitionString.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		assetBundles = new List<BravomanAssetBundle>();
		
		var sdOrHD = "";
		
		var fullWidth = 2048;
		var hdWidth = 960;
		
		// Width of 2048 or more picks "_Default" bundles, 960 or more with a height over 540 picks
		// "_HD" (as ResolutionSwitcherControl does), anything else "_SD"; Kindle Fire is always SD.
		if((Screen.width >= fullWidth )){
			sdOrHD = "_Default";
		}else if((Screen.width >= hdWidth && Screen.height > 540)){
			sdOrHD = "_HD";
		}else{
			sdOrHD = "_SD";
		}
		
		if(SystemInfo.deviceModel.Contains("Kindle Fire")){
			sdOrHD = "_SD";
		}
		
		
		foreach(var definition in assetBundleDefinitions){
			
			var tmpAssetBundle = new BravomanAssetBundle();
			
			tmpAssetBundle.name = definition.Split('/')[1];
			tmpAssetBundle.version = (int.Parse(definition.Split('/')[0]));
			
			// Matching is by substring on the whole line. A bundle is kept if its line contains
			// the tier suffix, "loadScreen" or "BGM" anywhere.
			if(definition.Contains(sdOrHD) || definition.Contains("loadScreen") || definition.Contains("BGM")){
				assetBundles.Add(tmpAssetBundle);
			}
			
		}
		foreach(BravomanAssetBundle assetBundle in assetBundles){
			// For example, the line "3/Hero Pack_HD" gives server + "android/3/Hero%20Pack_HD",
			// checked against version 3. The method returns true at the first uncached bundle, and
			// false when every kept bundle is cached or none were kept.
			var url = BravomanAssetBundle.server + "android/" + assetBundle.version + "/" + assetBundle.name.Replace(" ", "%20");
			if(!Caching.IsVersionCached(url,assetBundle.version)){
				return true;
			}
		}
		
		return false;
	}
	  	
	public void Start ()
	{
		Screen.fullScreen = false;
		
		BravomanStore.initialize();
		
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	
		// HomeScene is the default target. The cutscene controllers overwrite levelToLoad before
		// loading levelLoader.
		PlayerPrefs.SetString("levelToLoad","HomeScene");
		
		PlayerPrefs.SetInt("skipIntro", 0);
		PlayerPrefs.SetInt("DirectToCredits", 0);
		
		Application.targetFrameRate = 10000;
		
		SharedState.Init();
		
		// A pending download sends play to the downloader scene instead of assetLoad. loadedLevel
		// is set to the scene being loaded.
		if( checkForUpdates() ){
			LevelLoaderControl.loadedLevel = "ComicReaderDownloader";
			Application.LoadLevel ("ComicReaderDownloader");	
		}else{	
			StartCoroutine(assetLoad());
		}
	}
	
	
	public IEnumerator assetLoad()
	{
		StartCoroutine(GameObject.Find("ResolutionSwitcherPrefab").GetComponent<ResolutionSwitcherControl>().swapAssets("Initilization"));
		
		// Polls the switcher's done flag once per frame, so HomeScene starts loading only after
		// the asset swap has finished.
		while(!GameObject.Find("ResolutionSwitcherPrefab").GetComponent<ResolutionSwitcherControl>().done){
			yield return new WaitForEndOfFrame();
		}
		
		Screen.fullScreen = false;
		
		
		// Loaded additively, so this scene stays until the load completes. It is destroyed only
		// after "yield return loader" resumes.
		loader = Application.LoadLevelAdditiveAsync("HomeScene");
		
		
		LevelLoaderControl.loadedLevel = "HomeScene";
		

		yield return loader;
		
		Destroy(UnityEngine.GameObject.Find("InitilizationUI"));
		Destroy(this.gameObject);
	}
}
