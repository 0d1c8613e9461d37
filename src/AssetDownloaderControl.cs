/*
 * Brings cached asset bundles up to date before the comic reader can continue. Start filters the
 * bundled Android list by screen class, checks each entry against Unity's cache, and then either
 * launches doDownload or calls onDone at once. doDownload fetches the missing bundles one at a
 * time while Update scales the loading bar. Meanwhile checkConnection polls the server every 6
 * seconds. A failure sets connectionMissing, which freezes the bar, and a later success reruns
 * Start to rebuild the list and resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class AssetDownloaderControl : MonoBehaviour {
	public UIAtlas comicReaderReferenceAtlas1;
	public UIAtlas comicReaderReferenceAtlas2;
	public UIAtlas comicReaderReferenceAtlas3;
	public UIAtlas comicReaderReferenceAtlas4;
	private AsyncOperation loader;
	/// <summary>
	/// Counts the bundles in needToUpdate finished so far. Update uses it for the bar and compares
	/// it with needToUpdate.Count to detect completion.
	/// </summary>
	private int fileIndex = 0;
	private WWW www;
	private WWW wwwCheck;
	
	public TextAsset assetBundleListIOS;
	
	public TextAsset assetBundleListAndroid;
	
	/// <summary>
	/// Holds every bundle matching this device and serves as the denominator of the progress bar.
	/// </summary>
	private List<BravomanAssetBundle> assetBundles;
	
	/// <summary>
	/// Holds the part of assetBundles not yet cached, and is emptied once doDownload finishes.
	/// </summary>
	private List<BravomanAssetBundle> needToUpdate;
	
	/// <summary>
	/// Set by disconnectedState and errorState. It stops progress updates in Update and makes
	/// checkConnection rerun Start after a successful probe.
	/// </summary>
	private bool connectionMissing = false;
	
	public Transform loadingBar;
	
	private bool done = false;
	
	public GameObject continueButton;
	
	public GameObject loadingBarHolder;
	
	public GameObject connectionFailedMessage;
	
	public GameObject bundleErrorMessage;
	
	public GameObject comicsMusic;
	
	private bool loadedFromExtras;
	
	/// <summary>
	/// Points each reference atlas at the Japanese or default set to match the system language. It
	/// also reads the home-scene flag and resets it, so the flag affects only this visit.
	/// </summary>
	void  Awake (){	
		if (Application.systemLanguage == SystemLanguage.Japanese){
			comicReaderReferenceAtlas1.replacement = (UIAtlas)Resources.Load("ComicReaderAssets1/Japanese/ComicReader_HD", typeof(UIAtlas));
			comicReaderReferenceAtlas2.replacement = (UIAtlas)Resources.Load("ComicReaderAssets2/Japanese/ComicReader2_HD", typeof(UIAtlas));
			comicReaderReferenceAtlas3.replacement = (UIAtlas)Resources.Load("ComicReaderAssets3/Japanese/ComicReader3_HD", typeof(UIAtlas));
			comicReaderReferenceAtlas4.replacement = (UIAtlas)Resources.Load("ComicReaderAssets4/Japanese/ComicReader4_HD", typeof(UIAtlas));
			
		}else{
			comicReaderReferenceAtlas1.replacement = (UIAtlas)Resources.Load("ComicReaderAssets1/Default/ComicReader_HD", typeof(UIAtlas));
			comicReaderReferenceAtlas2.replacement = (UIAtlas)Resources.Load("ComicReaderAssets2/Default/ComicReader2_HD", typeof(UIAtlas));
			comicReaderReferenceAtlas3.replacement = (UIAtlas)Resources.Load("ComicReaderAssets3/Default/ComicReader3_HD", typeof(UIAtlas));
			comicReaderReferenceAtlas4.replacement = (UIAtlas)Resources.Load("ComicReaderAssets4/Default/ComicReader4_HD", typeof(UIAtlas));
		}
		
		loadedFromExtras = PlayerPrefs.GetInt("ComicLoadedFromHomeScene") == 1;
		if (loadedFromExtras) PlayerPrefs.SetInt("ComicLoadedFromHomeScene",0);
		
		
		if (typeof(MusicControl) != null && MusicControl.musicDisabled) comicsMusic.audio.volume = 0;
		
		
	}
	
	void  OnDestroy (){
		
	}
	
	/// <summary>
	/// checkConnection also reruns this after a reconnect, so it first stops the running probe and
	/// pending invokes before working out what to download.
	/// </summary>
	void  Start (){
		Screen.fullScreen = false;
		EasyAnalytics.Instance.sendEventWith("MENU", "Viewed comic reader", string.Empty, 0);
		StopCoroutine("checkConnection");
		CancelInvoke();
		
		
		connectionMissing = false;
		
		setRequiredUpdates();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		connectionFailedMessage.SetActive(false);
		bundleErrorMessage.SetActive(false);
		loadingBarHolder.SetActive(true);
		loadingBar = GameObject.Find("LoadingBarProgress").transform;
		
		resetText();
		
		StartCoroutine("checkConnection");
		
		// pickRandomText rotates the status line every 9 seconds until resetText or onDone cancels
		// it.
		if (needToUpdate.Count > 0) {
			
			InvokeRepeating("pickRandomText", 9, 9);
			
			StartCoroutine(doDownload());
		}else{
			onDone();
		}
	}
	/// <summary>
	/// Runs 5 seconds after a probe starts. Clearing wwwCheck makes the check after the yield treat
	/// a slow probe as a failure.
	/// </summary>
	public void  cancelConnection (){
		if(wwwCheck != null) wwwCheck.Dispose();
		wwwCheck = null;		
	}
	
	public IEnumerator checkConnection(){
		if(wwwCheck != null) wwwCheck.Dispose();
		wwwCheck = new WWW(BravomanAssetBundle.server + "t.txt");
		Invoke("cancelConnection", 5);
		yield return wwwCheck;
		CancelInvoke("cancelConnection");
		// Both branches reschedule the probe by name after 6 seconds, which is why Start can stop
		// it by name.
		if(wwwCheck == null || wwwCheck.error != null) 
		{
			Debug.Log("Error! ");
			Debug.Log ("failed to connect to internet, trying after 4 seconds. " + (wwwCheck != null ? wwwCheck.error : null));
			if(!connectionMissing) disconnectedState();
			yield return new WaitForSeconds(6);
			StartCoroutine("checkConnection");
		} else {
			if (connectionMissing) Start();
			yield return new WaitForSeconds(6);
			StartCoroutine("checkConnection");
		}
		
	}
	/// <summary>
	/// Reads the Android list whatever the platform. Each line has the form version/name, so
	/// "3/Comic_HD" gives version 3 and name "Comic_HD"; a line with no slash or a non-numeric
	/// version throws.
	/// </summary>
	public bool  setRequiredUpdates (){
		TextAsset bundleList = assetBundleListAndroid;
		
		int hdWidth = 960;
		int fullWidth = 2048;
		String deviceType = null;
		
		// A width of at least 2048 gives _Default, a width of at least 960 with height above 540
		// gives _HD, and anything else gives _SD. Example: 1280x720 gives _HD, while 960x540 gives
		// _SD.
		if (Screen.width >= fullWidth) deviceType = "_Default";
		else if (Screen.width >= hdWidth && Screen.height > 540) deviceType = "_HD";
		else                   	   deviceType = "_SD";
		
		
		if (SystemInfo.deviceModel.Contains("Kindle Fire")) deviceType = "_SD";
		
		assetBundles = new List<BravomanAssetBundle>();
		String[] lines = bundleList.text.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		
        foreach (String line in lines) {
			BravomanAssetBundle entry = new BravomanAssetBundle();
			entry.name = line.Split('/')[1];
			entry.version = int.Parse(line.Split('/')[0]);
			if (line.Contains(deviceType) || line.Contains("loadScreen") || line.Contains("BGM"))
				assetBundles.Add(entry);
        }
        needToUpdate = new List<BravomanAssetBundle>();
		foreach (BravomanAssetBundle bundle in assetBundles){
			// Caching keys on this exact URL and version, so it must be built the same way as the
			// path in doDownload.
			String URL =  BravomanAssetBundle.server + "android/" + bundle.version + "/" + bundle.name.Replace(" ", "%20");
			if (!Caching.IsVersionCached(URL, bundle.version)){
				print("Not cached: " + URL + " version: " + bundle.version);
				needToUpdate.Add(bundle);
			}
		}

		return false;
		
	}
	public void  disconnectedState (){
		resetText();
		print("Disconnected state");
		connectionMissing = true;
		connectionFailedMessage.SetActive(true);
		bundleErrorMessage.SetActive(false);
		loadingBarHolder.SetActive(false);
	}
	/// <summary>
	/// Unlike disconnectedState, it shows the bundle error panel, used when a download succeeded
	/// but did not reach the cache.
	/// </summary>
	public void  errorState (){
		print("Error state...");
		resetText();
		connectionMissing = true;
		bundleErrorMessage.SetActive(true);
		connectionFailedMessage.SetActive(false);
		loadingBarHolder.SetActive(false);
	}
	public void  pickRandomText (){
		List<String> texts = new List<String>(new String[] {Localization.Localize("Download_StatusJoke1"),Localization.Localize("Download_StatusJoke2"),Localization.Localize("Download_StatusJoke3"),Localization.Localize("Download_StatusJoke4"),Localization.Localize("Download_StatusJoke5"),Localization.Localize("Download_StatusJoke6"),Localization.Localize("Download_StatusJoke7")});
		String text = texts[UnityEngine.Random.Range(0,texts.Count)];
		if (GameObject.Find("DownloadLabel")) GameObject.Find("DownloadLabel").GetComponent<UILabel>().text = text;
	}
	public void  resetText (){
		CancelInvoke("pickRandomText");
		if (GameObject.Find("DownloadLabel")) GameObject.Find("DownloadLabel").GetComponent<UILabel>().text = Localization.Localize("Downloader_InfoMessage");
	}
	/// <summary>
	/// Stops at the first failure and leaves needToUpdate unchanged.
	/// </summary>
	public IEnumerator doDownload (){
		fileIndex = 0;
		foreach (BravomanAssetBundle bundle in needToUpdate){
			String path =  BravomanAssetBundle.server + "android/" + bundle.version + "/" + bundle.name.Replace(" ", "%20");
			if (www != null) www.Dispose();
			www = WWW.LoadFromCacheOrDownload(path, bundle.version);
			yield return www;
			if (String.IsNullOrEmpty(www.error)) {
				
				print("Downloaded: " + path + " Version:" + bundle.version);
				AssetBundle loadedBundle = www.assetBundle;
				// Only the cached copy matters here, so the loaded bundle and its assets are
				// unloaded at once.
				if (loadedBundle) loadedBundle.Unload(true);
				if (!Caching.IsVersionCached(path,bundle.version)){
					print("Failed. Not cached:" + path);
					print("most likely ran out of space");
					errorState();
					yield break;
				}
			}else{
				// After this, a later successful probe reruns Start, which retries whatever is
				// still uncached.
				EasyAnalytics.Instance.sendEventWith("WARNING", "Asset Bundle Download Failed 1", www.error, 0);
				disconnectedState();
				yield break;
			}
			fileIndex++;
		}
		// An empty list sends the next Update into its else branch, which calls onDone.
		needToUpdate = new List<BravomanAssetBundle>();
	}
	public void  onDone (){
		CancelInvoke("pickRandomText");
		done = true;
		loadingBarHolder.SetActive(false);
		continueButton.SetActive(true);
	}
	private bool escapeHandled = false;
	
	void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if (escapeHandled) return;
			escapeHandled = true;
			// Escape quits unless the continue button is showing and the comic was opened from the
			// home scene; in that case it presses the button instead.
			if (!continueButton.activeInHierarchy || !loadedFromExtras)
				Application.Quit();
			else
				continueButton.GetComponent<goToLevelButton>().OnClick();
		}
		if(!done && www != null && !connectionMissing){
			if (fileIndex != needToUpdate.Count && needToUpdate.Count > 0){
				
				float progress = ((float)(assetBundles.Count-needToUpdate.Count+fileIndex)/assetBundles.Count+www.progress/assetBundles.Count)*766;
				Vector3 scale = loadingBar.localScale;
				scale.x = progress;
				loadingBar.localScale = scale;
			}else{
				onDone();
			}
		}
	}
}
