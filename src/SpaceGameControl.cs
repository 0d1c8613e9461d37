/*
 * Runs the space stage. Start sets up the HUD, pauses the world and calls StartLevel. StartLevel
 * uses Invoke timers to spawn mines and rocks, to stop spawning at 45 s and to bring in the boss
 * at 55 s. damagePlayer and damageBoss update the health bars; at zero they call FallDown, then
 * show the KO screen or load the next level. Two pause states coexist: the paused flag, which
 * PauseGame passes to the game objects, and Time.timeScale 0, which togglePause sets and Update
 * tests.
 */
using UnityEngine;
using Holoville.HOTween;

[System.Serializable]

public class SpaceGameControl : MonoBehaviour {
	
	public bool doSpawn;
	public Transform spaceMineTransform;
	public Transform rockTransform;
	public Transform zuluTransform;
	private Transform zulu;
	private SpawnPool effectsPool;
	private Transform playerTransform;
	public UISprite playerPortrait;
	private TweenColor playerPortraitAnimation;
	private float playerHealth;
	private float playerTotalHealth;
	public UIFilledSprite playerHealthBar;
	private TweenColor playerHealthBarAnimation;

	private UIFilledSprite torpedoBar1;
	private UIFilledSprite torpedoBar2;

	public float bossHealthStart;
	private float bossHealth;
	public UIFilledSprite bossHealthBar;
	private GameObject bossPanel;

	public GameObject inputControl;

	public Transform transitionPanel;
	private TransitionScreenControl transitionControl;
	
	public Transform KOPanel;
	private GameObject pauseMenu;
	
	private bool isKOed;	//flag for whether the player has died or not
	private GameObject dialog;
	private gameDialogController dialogControl;
	
	public int currentLevel;
	
	/// <summary>
	/// Set while Escape is held, so one press is acted on once; it is cleared on any frame where
	/// GetKeyDown is false.
	/// </summary>
	private bool escapeHandled;
	/// <summary>
	/// Pause flag set by PauseGame, separate from Time.timeScale; within this class only spawnEnemy
	/// reads it, through GetPaused.
	/// </summary>
	private bool paused;


	public void  Start (){
		SharedState.Init();
		Time.timeScale = 1;
		
		// The world starts paused and stays so until the Resume that StartLevel schedules for 4 s
		// later; the input disabled here is re-enabled at once by StartLevel.
		PauseGame(true);
		disableInput();
		
		playerTransform = GameObject.Find("Player").transform;
		
		playerPortraitAnimation = (TweenColor)playerPortrait.GetComponent(typeof(TweenColor));
		playerHealthBarAnimation = (TweenColor)playerHealthBar.GetComponent(typeof(TweenColor));

		torpedoBar1 = (UIFilledSprite)GameObject.Find("TorpedoGauge1Overlay").GetComponent(typeof(UIFilledSprite));
		torpedoBar2 = (UIFilledSprite)GameObject.Find("TorpedoGauge2Overlay").GetComponent(typeof(UIFilledSprite));
		
		string toDisplay = Localization.Localize("title_text_space");
		transitionControl = (TransitionScreenControl)(Instantiate(transitionPanel) as Transform).GetComponent(typeof(TransitionScreenControl));
		transitionControl.SetText(toDisplay);
		transitionControl.PlayAnimation();
		transitionControl.transform.parent = GameObject.Find("GUI").transform;
		transitionControl.transform.localPosition = Vector3.zero;
		
		pauseMenu = GameObject.Find("PauseMenu");
		pauseMenu.SetActive(false);
		
		bossPanel = GameObject.Find("BossHealthPanel").gameObject;
		bossPanel.SetActive(false);

		// Parts not owned (a pref other than 1, including an absent key, which reads as 0) are
		// shown dimmed at 30% alpha.
		if(PlayerPrefs.GetInt("PartMagnet") != 1) {
			float desiredAlpha = 0.3f;
			Color spriteAlpha = ((UISprite)GameObject.Find("PartMagnet").GetComponent(typeof(UISprite))).color;
			spriteAlpha.a = desiredAlpha;
			((UISprite)GameObject.Find("PartMagnet").GetComponent(typeof(UISprite))).color = spriteAlpha;
		}
		if(PlayerPrefs.GetInt("PartMultiplier") != 1) {
			float desiredAlpha = 0.3f;
			Color spriteAlpha = ((UISprite)GameObject.Find("PartMultiplier").GetComponent(typeof(UISprite))).color;
			spriteAlpha.a = desiredAlpha;
			((UISprite)GameObject.Find("PartMultiplier").GetComponent(typeof(UISprite))).color = spriteAlpha;
		}
		if(PlayerPrefs.GetInt("LuckyCharm") != 1) {
			float desiredAlpha = 0.3f;
			Color spriteAlpha = ((UISprite)GameObject.Find("LuckyCharm").GetComponent(typeof(UISprite))).color;
			spriteAlpha.a = desiredAlpha;
			((UISprite)GameObject.Find("LuckyCharm").GetComponent(typeof(UISprite))).color = spriteAlpha;
		}

		// Both current values are reset here, so the bars start full; the public bossHealthStart
		// is overwritten with 130 whatever its inspector value.
		bossHealthStart = bossHealth = 130.0f;
		playerTotalHealth = playerHealth = 10.0f;
		StartLevel();
	}


	public void  StartLevel (){
		enableInput();
		//start to spawn enemies
		InvokeRepeating("spawnEnemy", 0, 3f);
		
		InvokeRepeating("SpawnRocks", 0, 0.1f);
		
		// Spawning stops at 45 s, leaving a 10 s gap before SpawnBoss runs at 55 s.
		Invoke("StopEnemySpawning", 45f);
		
		Invoke("SpawnBoss", 55);
		
		Invoke("Resume", 4f);
	}


	public void  Resume (){
		PauseGame(false);
	}


	public void  continueLevel (){
		Application.LoadLevel("levelLoader");
	}


	public void  StopEnemySpawning (){
		CancelInvoke("spawnEnemy");
		CancelInvoke("SpawnRocks");
	}
	
	
	public void  SpawnBoss (){
		//make the zulu
		if(isKOed == true)
			return;
		transitionControl.SetText(Localization.Localize("title_text_space_bossheader"));
		transitionControl.PlayAnimation();
		bossPanel.SetActive(true);
		Invoke("BeginBossFight", 4f);
	}
	
	public void  BeginBossFight (){
		GameObject zuluHolder = GameObject.Find("ZuluPosHolder");
		zulu = (Transform)Instantiate(zuluTransform);
		zulu.parent = zuluHolder.transform;
		zulu.localPosition = Vector3.zero;
		zuluHolder.transform.localPosition = new Vector3(0, 16, 5);
		Invoke("Resume", 1f);
	}


	public void  Update (){
		//here we check for pause button
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(this.escapeHandled) return;
			
			this.escapeHandled=true;
			
			 // An open credit shop is closed through its own close button handler before the pause
			 // logic runs.
			 if (GameObject.Find("CreditShopPanel") && GameObject.Find("CreditShopPanel").activeInHierarchy)
	            {
	                GameObject.Find("CreditShopPanel").transform.Find("Top Anchor/CloseButton").GetComponent<BuyLivesKOBackControl>().OnClick();
	            }
			// With the pause menu open, Escape unpauses; otherwise it goes through
			// OnApplicationPause, which does nothing once KOed or already paused.
			if(pauseMenu.activeInHierarchy)
				this.togglePause();
			else
				OnApplicationPause(true);
		}
		else
		 	this.escapeHandled=false;
	
		if (Time.timeScale == 0) //Time.timeScale == 0 when paused
			return;
		
		// After death, explosions flicker around the player: integer Random.Range(1, 30) yields
		// 1..29, so about one frame in 29 plays one within 2 units on x and y.
		if (playerHealth <= 0 && (Random.Range(1, 30) == 1 )) {
			UnderwaterEffectsController effectControl = (UnderwaterEffectsController)FindObjectOfType(typeof(UnderwaterEffectsController));
			Vector3 explodePoint = new Vector3(Random.Range(-2f, 2f),Random.Range(-2f, 2f),0) + playerTransform.position;
			effectControl.playExplosion(explodePoint);
		}
	}


	public void  SpawnRocks (){
		// Integer Range(1,35) gives a 1-in-34 chance per call; at one call every 0.1 s that
		// averages a rock about every 3.4 s, placed 40 units up and 40 to 60 units left of the
		// player.
		if(Random.Range(1,35) == 1) {
			Transform rock = PoolManager.Pools["UnderwaterObjects"].Spawn(rockTransform);
			rock.parent = transform;
			rock.localPosition = new Vector3(-50+Random.Range(-10.0f, 10.0f), 40, 0.0f) + playerTransform.localPosition;
		}
	}


	public void  spawnEnemy (){
		if (GetPaused()) return;
		//spawn a new enemy and add it the list
		Transform spaceMine = PoolManager.Pools["UnderwaterObjects"].Spawn(spaceMineTransform);
		spaceMine.parent = transform;
		// Mines are placed 90 units behind the player on x, at a random height in -6..6, the band
		// SpaceMineControl tweens them through.
		spaceMine.localPosition = new Vector3(playerTransform.localPosition.x-90, Random.Range(-6f,6f), 0.1f);
	}
	
	
	public void  damagePlayer (float amount){
		playerHealth -= amount;
		
		// Example: with 10 total health, a 2.5 hit leaves 7.5 and a fill of 0.75; health is not
		// clamped, so it can go negative.
		playerHealthBar.fillAmount = playerHealth/playerTotalHealth;
		
		playerPortraitAnimation.Reset();
		playerPortraitAnimation.Play(true);
	
		playerHealthBarAnimation.Reset();
		playerHealthBarAnimation.Play(true);
		
		// isKOed makes the KO sequence run only once, even as later hits keep lowering health.
		if (!isKOed && playerHealth <= 0) {
			isKOed = true;
			FallDown();
			Invoke("ShowKOScreen", 0.0f);
		}
	}


	public void  setTorpedoCount (float count){
		// Two gauges of three: a count of 4 gives fills of 4/3 and 1/3, and a count of 2 gives 2/3
		// and -1/3; out-of-range values are passed on unchanged.
		torpedoBar1.fillAmount = count/3;
		torpedoBar2.fillAmount = (count-3)/3;
	}


	public void  ShowKOScreen (){
		EasyAnalytics.Instance.sendEventWith("GAME", "Died in space", string.Empty, (long)0);
		Transform KOScreen = (Transform)Instantiate(KOPanel);
		KOScreen.transform.parent = GameObject.Find("GUI").transform;
		KOScreen.transform.localPosition = Vector3.zero;
		KOScreen.transform.localScale = Vector3.one;
		((UIAnchor)KOScreen.Find("AnchorRight").GetComponent(typeof(UIAnchor))).uiCamera = (Camera)GameObject.Find("UICamera").GetComponent(typeof(Camera));
		((KOScreenControl)KOScreen.GetComponent(typeof(KOScreenControl))).PlayAnimation();
	}
	
	
	public void  damageBoss (float amount){
		
		// Guarding on entry makes the kill branch below fire once; later hits are ignored.
		if (bossHealth <= 0)
			return;
			
		bossHealth -= amount;
		// Example: 26 damage from the starting 130 gives 104/130 = 0.8.
		bossHealthBar.fillAmount = bossHealth/bossHealthStart;
		
		if (bossHealth <= 0) {
			EasyAnalytics.Instance.sendEventWith("GAME", "Killed zulu space", string.Empty, (long)0);
			FallDown();
			Invoke("UnderwaterComplete", 5);
		}
	}


	public void  FallDown (){
		disableInput();
		// The player sinks to local y -35 over 5 s while both cameras move; this runs for the
		// player's KO and for the boss kill.
		HOTween.To(playerTransform, 5, "localPosition", new Holoville.HOTween.Plugins.PlugVector3Y(-35) );
		HOTween.To(GameObject.Find("BackgroundOverlayCamera").transform, 5, "localPosition", new Holoville.HOTween.Plugins.PlugVector3Y(-0.1f));
		HOTween.To(GameObject.Find("Main Camera").transform, 5, "localPosition", new Holoville.HOTween.Plugins.PlugVector3Z(-12));
	}


	public virtual void  UnderwaterComplete (){
		Achievements.saveAchievements();
		PlayerPrefs.SetString("levelToLoad", "GameScene 4");
		Application.LoadLevel("levelLoader");
	}


	public float getBossHealth (){
		return bossHealth;
	}


	public float getBossHealthPercent (){
		return (bossHealth/bossHealthStart)*100;
	}


	public void  PauseGame (bool pause){
		paused = pause;
		
		((IUnderwaterPlayerControl)GameObject.Find("Player").GetComponent(typeof(IUnderwaterPlayerControl))).Pause(pause);
		
		// Only objects that exist at the time of the call are paused or resumed; ones spawned
		// afterwards keep their own state.
		UnderwaterBinjaControl[] ubc = (UnderwaterBinjaControl[])FindObjectsOfType(typeof(UnderwaterBinjaControl));
		for(int i=0; i< ubc.Length; i+=1){
			ubc[i].Pause(pause);
		}
		
		TorpedoControl[] tc = (TorpedoControl[])FindObjectsOfType(typeof(TorpedoControl));
		for(int i=0; i< tc.Length; i+=1){
			tc[i].Pause(pause);
		}
	}


	public bool GetPaused (){
		return paused;
	}


	public void  OnApplicationPause (bool pauseStatus){
		// Acts only while running and not KOed, so losing focus with the pause menu open or after
		// death leaves the state as it is.
		if (Time.timeScale != 0) {
			if(pauseStatus && !isKOed)
				togglePause();
		}
	}


	public void  OnApplicationFocus (bool focusStatus){
		OnApplicationPause(!focusStatus);	
	}


	public void  togglePause (){
		togglePause(false);
	}


	public void  togglePause (bool fromPauseButton){
		if (Time.timeScale == 0) {
			pauseMenu.SetActive(false);
			Time.timeScale = 1;
			// LeftAnchor is hidden while paused by scaling it to 0.0001, and its scale is set back
			// to 1 here.
			GameObject.Find("LeftAnchor").transform.localScale = new Vector3(1,1,1);				
			// When the game is resumed from the pause button, the input controller's paused flag
			// is not cleared here.
			if(!fromPauseButton)((UnderWaterInputControl)FindObjectOfType(typeof(UnderWaterInputControl))).paused = false;
		} else {
			pauseMenu.SetActive(true);
			Time.timeScale = 0;
			GameObject.Find("LeftAnchor").transform.localScale = new Vector3(0.0001f,0.0001f,1);
			((UnderWaterInputControl)FindObjectOfType(typeof(UnderWaterInputControl))).paused = true;
		}
	}

	
	public void  disableInput (){
		UnderwaterInputButton[] buttons = (UnderwaterInputButton[]) FindObjectsOfType(typeof(UnderwaterInputButton));
		for(int i = 0; i < buttons.Length; i++)
			((UIButton)buttons[i].GetComponent(typeof(UIButton))).isEnabled = false;
		inputControl.SetActive(false);
	}


	public void  enableInput (){
		UnderwaterInputButton[] buttons = (UnderwaterInputButton[]) FindObjectsOfType(typeof(UnderwaterInputButton));
		for(int i = 0; i < buttons.Length; i++)
			((UIButton)buttons[i].GetComponent(typeof(UIButton))).isEnabled = true;
		inputControl.SetActive(true);
	}
	
	
	
}
