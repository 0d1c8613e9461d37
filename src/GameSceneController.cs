/*
 * Runs one gameplay scene from start to stage clear. Awake reads PlayerPrefs to pick the player
 * prefab, health, starting phase, tutorial and boss-time-trial flags, then caches scene objects;
 * Start wires the HUD, sets boss health and starts the repeating flyer check. Each frame, Update
 * handles Escape and setCurrentPhase moves currentPhase from "" to "Phase2" to "BossFight" (or
 * "FakeBossFight" in the level 1 tutorial) as spawnedPlatformsCount grows. Health changes go
 * through healPlayer, damagePlayer and damageBoss, which lead to the KO path (onPlayerDead, then
 * continueLevel and RespawnPlayer's timed Invokes) or the win path (onBossDead, stageClearPart1,
 * stageClearPart2). Pausing uses the exact value PAUSE_TIMESCALE in Time.timeScale as its flag,
 * and PlayerPrefs keys carry checkpoint state across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

[System.Serializable]
public class GameSceneController : MonoBehaviour {

	public SmoothMoves.BoneAnimation binjaBodyAnimation;
	/// <summary>
	/// Awake sets this true when not in boss time trial and the tutorial is off or its boss is
	/// dead; setBinjasActive(false) also cancels both pending flyer invokes.
	/// </summary>
	public bool binjasActive;
	private Transform playerHolder;
	private PlayerControl playerControl;
	public UISprite playerPortrait;
	public UISprite bossHealthBar;
	private TweenColor playerPortraitAnimation;
	/// <summary>
	/// Current and maximum player health are both set per character in Awake; their ratio drives
	/// the HUD bar fill.
	/// </summary>
	public float playerHealth;
	public float playerTotalHealth;
	/// <summary>
	/// Boss health is set in Start from the level and scaled by difficulty; bossHealthStart keeps
	/// the scaled value as the denominator for the boss bar and getBossHealthPercent.
	/// </summary>
	private float bossHealth;
	private float bossHealthStart;
	private GameObject inputControl;
	private GameObject pauseMenu;
	private GameObject jumpButton;
	private GameObject parryButton;
	private UIButton specialButton;
	private GameObject specialOverlaySpriteGO;
	public Transform KOPanel;
	public Transform levelLoadedPanel;
	public Transform bossStartPanel;
	public GameObject stageClearPanel;
	public UIFilledSprite playerHealthBar;
	private TweenColor playerHealthBarAnimationColor;
	private TweenScale playerHealthBarAnimationScale;
	public bool tutorialEnabled;
	public bool tutorialBossDead;
	public int currentLevel;
	public Vector2 difficultyRange;
	public float hpMultiplier = 1f;
	[HideInInspector]
	public string currentPhase;
	[HideInInspector]
	public string currentResumePhase;
	[HideInInspector]
	public int currentBinjaPhase = 1;
	/// <summary>
	/// Guards against a second KO while the KO panel is up and blocks OnApplicationPause from
	/// pausing during it; RespawnPlayer clears it.
	/// </summary>
	private bool isKOed;
	public UIFilledSprite specialOverlaySprite;
	/// <summary>
	/// Set once in onBossDead; damageBoss and onPlayerDead both return early after that.
	/// </summary>
	private bool bossDead;
	/// <summary>
	/// Stays true for the rest of the scene once any damage lands, so healing back to full still
	/// denies the no-damage achievements.
	/// </summary>
	private bool playerDamaged;
	public PlayableCharacter currentCharacter;
	private GameObject dialog;
	private gameDialogController dialogControl;
	/// <summary>
	/// Each dialog flag makes its dialog play at most once per scene load.
	/// </summary>
	private bool levelDialogDisplayed;
	private bool underwaterDialogDisplayed;
	/// <summary>
	/// setCurrentPhase advances the phase once this count exceeds maxPlatformsCount, and resets it
	/// to 0 when entering Phase2.
	/// </summary>
	public int spawnedPlatformsCount = 1;
	public int maxPlatformsCount = 7;
	public int underwaterEntrancePosition = 4;
	/// <summary>
	/// Read from PlayerPrefs in Awake; in this mode the scene starts straight in BossFight and a
	/// finished fight is scored rather than unlocking stage progress.
	/// </summary>
	public bool bossTimeTrialMode;
	[HideInInspector]
	public float bossBattleStartTime;
	[HideInInspector]
	public float bossBattleTotalTime;
	[HideInInspector]
	public int bossBattleDifficulty;
	[HideInInspector]
	public int bossBattleScore;
	/// <summary>
	/// Set by setBigPhase only while in Phase2 and cleared by passedPhase.
	/// </summary>
	[HideInInspector]
	public bool bigPhase;
	private Transform levelTransitionPanel;
	private UISprite blackTranSprite;
	private Transform koPanel;
	private GameObject puaseButton;
	private Transform platformsAndBackGroundTransform;
	[System.NonSerialized]
	[HideInInspector]
	public const float KILL_Y_POSITION = 8.8f;
	/// <summary>
	/// Per-level flyer tuning from Awake: the number of consecutive empty checks before a wave, and
	/// the upper bound of wave size.
	/// </summary>
	private int maxPassesWithNoBinjas;
	private int maxFlyersToSpawn;
	public bool continuedFromUnderwater;
	private Transform pauseButtonControl;
	/// <summary>
	/// Set when Escape's key-down frame is handled and cleared on any frame without it, so one
	/// press is acted on only once.
	/// </summary>
	private bool escapeHandled;
	[System.NonSerialized]
	public const float PAUSE_TIMESCALE = 1e-06f;
	/// <summary>
	/// Flyer spawner state: empty checks counted since the last wave, and the player's x when that
	/// wave spawned.
	/// </summary>
	private int noBinjasCount;
	private float lastPlayerXOnFlyerSpawn;
	public int binjasFlyersToSpawn;

	public void Awake()
    {
        SharedState.Init();
        // Flags stored as ints in PlayerPrefs count as on only when equal to 1.
        bossTimeTrialMode = PlayerPrefs.GetInt("BossTimeTrialModeEnabled") == 1;
        bossBattleDifficulty = PlayerPrefs.GetInt("bossBattleDifficulty");
        // A missing key reads as 0, which is mapped to difficulty 1; the later tables handle
        // difficulties 1 to 3.
        if (bossBattleDifficulty == 0)
            bossBattleDifficulty = 1;
        // Time.timeScale is global and survives scene loads, so this clears a pause scale that the
        // previous scene may have left at PAUSE_TIMESCALE.
        Time.timeScale = 1.0f;
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);

        if (!bossTimeTrialMode)
            EasyAnalytics.Instance.sendEventWith("GAME", "Started level " + currentLevel + " With character: " + PlayerPrefs.GetInt("ActivatedPlayer"),
                "", 0L);
        else
            EasyAnalytics.Instance.sendEventWith("GAME", "Started Boss battle on level " + currentLevel, "", 0L);

        // GetString returns "" for a missing key, so a fresh start has an empty phase. A
        // checkpoint written by prepareForUnderwater gives "Phase2", and both keys are cleared
        // below so that only the one reload resumes from it.
        currentPhase = PlayerPrefs.GetString("continued_spawnedPlatformsPhase");
        if (PlayerPrefs.GetInt("continued_FromUnderwater") == 1)
        {
            PlayerPrefs.SetInt("continued_FromUnderwater", 0);
            PlayerPrefs.SetString("continued_spawnedPlatformsPhase", "");
            continuedFromUnderwater = true;
        }
        if (currentPhase == "Phase2")
            currentBinjaPhase = 2;
        tutorialEnabled = PlayerPrefs.GetInt("TutorialEnabled") == 1;
        tutorialBossDead = PlayerPrefs.GetInt("TutorialBossDead") == 1;
        // Nested conditions: enemies are active only outside time trial, and then only when the
        // tutorial is off or already won.
        if (!bossTimeTrialMode)
            if (!tutorialEnabled || tutorialBossDead)
                binjasActive = true;

        GameObject playerToSpawn = null;

        // The activated player index picks the prefab, portrait and health. Any index outside 0 to
        // 6 falls back to the same values as index 0, and index 6 gets 60 health in time trial but
        // 10 otherwise.
        int activatedPlayer = PlayerPrefs.GetInt("ActivatedPlayer");
        if (activatedPlayer == 0)
        {
            playerToSpawn = (GameObject)Resources.Load("BravomanPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_BM";

            playerTotalHealth = playerHealth = 20;
        }
        else if (activatedPlayer == 1)
        {
            playerToSpawn = (GameObject)Resources.Load("BravowomanPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_BWM";

            playerTotalHealth = playerHealth = 30;
        }
        else if (activatedPlayer == 2)
        {
            playerToSpawn = (GameObject)Resources.Load("BravemanPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_BRM";

            playerTotalHealth = playerHealth = 27;
        }
        else if (activatedPlayer == 3)
        {
            playerToSpawn = (GameObject)Resources.Load("WayaHimePlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_WH";

            playerTotalHealth = playerHealth = 24;
        }
        else if (activatedPlayer == 4)
        {
            playerToSpawn = (GameObject)Resources.Load("AlphaManPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_ALF";

            playerTotalHealth = playerHealth = 20;
        }
        else if (activatedPlayer == 5)
        {
            playerToSpawn = (GameObject)Resources.Load("AntiBravomanPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_ABM";
            playerTotalHealth = playerHealth = 60;
        }
        else if (activatedPlayer == 6)
        {
            playerToSpawn = (GameObject)Resources.Load("BravoMasterPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_BMSTR";
            if (bossTimeTrialMode)
                playerHealth = 60;
            else
                playerHealth = 10;
            playerTotalHealth = playerHealth;
        }
        else
        {
            playerToSpawn = (GameObject)Resources.Load("BravomanPlayerHolder");
            playerPortrait.spriteName = "HeadshotIcon_BM";

            playerTotalHealth = playerHealth = 20;
        }

        // The spawned holder must carry a PlayerControl, which later methods use for movement,
        // invincibility and death.
        playerHolder = ((GameObject)Instantiate(playerToSpawn)).transform;


        playerControl = (PlayerControl)playerHolder.GetComponent(typeof(PlayerControl));
        // The same pref value is cast to the character enum, so the index order above must match
        // the enum's order.
        this.currentCharacter = playerControl.selectedCharacter = (PlayableCharacter)PlayerPrefs.GetInt("ActivatedPlayer");

        playerPortraitAnimation = (TweenColor)playerPortrait.GetComponent(typeof(TweenColor));
        playerHealthBarAnimationColor = (TweenColor)playerHealthBar.GetComponent(typeof(TweenColor));
        playerHealthBarAnimationScale = (TweenScale)playerHealthBar.GetComponent(typeof(TweenScale));

        // This runs before the level 1 maxPlatformsCount adjustment below. In the level 1 tutorial
        // with its boss alive, it already sets the phase to "TutorialStart", which makes Start
        // skip the level transition panel.
        setCurrentPhase();

        stageClearPanel = stageClearPanel.gameObject;
        stageClearPanel.SetActive(false);

        dialog = GameObject.Find("Dialog GUI");
        dialogControl = (gameDialogController)GameObject.Find("DialogManager").GetComponent(typeof(gameDialogController));

        // Time trial overrides any phase from prefs or setCurrentPhase, and the resume phase
        // copies the final value so a respawn resets the boss.
        if (bossTimeTrialMode)
            currentPhase = "BossFight";

        currentResumePhase = currentPhase;

        // Hidden until FadeToBlackShowingPlayer fades it in at stage clear.
        blackTranSprite = (UISprite)GameObject.Find("BlackTranSprite").GetComponent(typeof(UISprite));
        blackTranSprite.gameObject.SetActive(false);

        // In time trial the scrolling background is hidden and the camera clears to a solid colour
        // instead.
        if (bossTimeTrialMode)
        {
            ((backgroundControl)FindObjectOfType(typeof(backgroundControl))).gameObject.SetActive(false);

            ((Camera)((PlayerCameraControl)FindObjectOfType(typeof(PlayerCameraControl))).GetComponent(typeof(Camera))).clearFlags = CameraClearFlags.SolidColor;
        }

        puaseButton = GameObject.Find("PauseButton");

        platformsAndBackGroundTransform = GameObject.Find("PlatformsAndBackground").transform;

        if (currentLevel == 1)
            maxPlatformsCount = 6;

        // Levels other than 1 to 4 leave both values at 0. With maxFlyersToSpawn 0,
        // Random.Range(1, 1) yields 1.
        if (currentLevel == 1)
        {
            maxPassesWithNoBinjas = 2;
            maxFlyersToSpawn = 1;
        }
        else if (currentLevel == 2)
        {
            maxPassesWithNoBinjas = 3;
            maxFlyersToSpawn = 2;
        }
        else if (currentLevel == 3)
        {
            maxPassesWithNoBinjas = 4;
            maxFlyersToSpawn = 3;
        }
        else if (currentLevel == 4)
        {
            maxPassesWithNoBinjas = 3;
            maxFlyersToSpawn = 4;
        }

        // One KO panel is instantiated per scene and kept hidden; onPlayerDead re-parents and
        // shows it, and RespawnPlayer hides it again.
        koPanel = ((Transform)Instantiate(KOPanel));
        koPanel.gameObject.SetActive(false);

        pauseButtonControl = ((PauseButtonControl)FindObjectOfType(typeof(PauseButtonControl))).transform;
    }
	
	public void Start()
    {
        // The level transition panel is created only for regular phases, so PlayLevelTransition,
        // which reads levelTransitionPanel, depends on this having run.
        if (currentPhase != "BossFight" && currentPhase != "TutorialStart")
        {
            levelTransitionPanel = (Transform)Instantiate(levelLoadedPanel);
            StartCoroutine(PlayLevelTransition());
        }

        // GameObject.Find only returns active objects, so the pause menu is found here while still
        // active, then hidden; later code keeps using this reference.
        pauseMenu = GameObject.Find("PauseMenu");
        pauseMenu.SetActive(false);

        inputControl = GameObject.Find("Input");

        jumpButton = ((jumpButtonControl)FindObjectOfType(typeof(jumpButtonControl))).gameObject;
        parryButton = ((ParryButtonControl)FindObjectOfType(typeof(ParryButtonControl))).gameObject;
        specialButton = (UIButton)((specialButtonControl)FindObjectOfType(typeof(specialButtonControl))).GetComponent(typeof(UIButton));
        specialOverlaySpriteGO = GameObject.Find("SpecialOverlaySprite");
        specialOverlaySprite = (UIFilledSprite)specialOverlaySpriteGO.GetComponent(typeof(UIFilledSprite));
        ((TweenColor)specialOverlaySprite.transform.parent.parent.GetComponent(typeof(TweenColor))).enabled = false;
        specialOverlaySprite.color = new Color(0, 1, 0, .64f);

        // Each of these three power-up icons is dimmed to 30% alpha unless its PlayerPrefs flag is
        // 1.
        if (PlayerPrefs.GetInt("PartMagnet") != 1)
        {
            float p_alpha = .3f;
            Color p_color = ((UISprite)GameObject.Find("PartMagnet").GetComponent(typeof(UISprite))).color;
            p_color.a = p_alpha;
            ((UISprite)GameObject.Find("PartMagnet").GetComponent(typeof(UISprite))).color = p_color;
        }

        if (PlayerPrefs.GetInt("PartMultiplier") != 1)
        {
            float p_alpha = .3f;
            Color p_color = ((UISprite)GameObject.Find("PartMultiplier").GetComponent(typeof(UISprite))).color;
            p_color.a = p_alpha;
            ((UISprite)GameObject.Find("PartMultiplier").GetComponent(typeof(UISprite))).color = p_color;
        }

        if (PlayerPrefs.GetInt("LuckyCharm") != 1)
        {
            float p_alpha = .3f;
            Color p_color = ((UISprite)GameObject.Find("LuckyCharm").GetComponent(typeof(UISprite))).color;
            p_color.a = p_alpha;
            ((UISprite)GameObject.Find("LuckyCharm").GetComponent(typeof(UISprite))).color = p_color;
        }

        // Levels outside 1 to 4 leave boss health at 0.
        if (currentLevel == 1)
            bossHealth = 400.0f;
        else if (currentLevel == 2)
            bossHealth = 300.0f;
        else if (currentLevel == 3)
            bossHealth = 400.0f;
        else if (currentLevel == 4)
            bossHealth = 504f;

        // The difficulty scale applies in every mode, since the difficulty comes from prefs. For
        // example, level 4 on difficulty 3 gives 504 × 2 = 1008, and level 2 on difficulty 2 gives
        // 300 × 1.5 = 450.
        if (bossBattleDifficulty == 3)
            bossHealth *= 2;
        else if (bossBattleDifficulty == 2)
            bossHealth *= 1.5f;

        bossHealthStart = bossHealth;

        // The flyer check first runs after 5 seconds and then every 0.5 seconds, using the same
        // tutorial condition as binjasActive.
        if (!tutorialEnabled || (tutorialEnabled && tutorialBossDead))
            InvokeRepeating("SpawnBinjaFlyers", 5, .5f);
    }
	
	IEnumerator PlayLevelTransition()
    {
        string loadText = "";

        // The key is built from level and phase. For example, level 2 with phase "" gives
        // "level_transition_overwater_2_1", and level 4 in any non-empty phase gives
        // "level_transition_overwater_X_2".
        if(currentLevel == 4)
            loadText = "level_transition_overwater_X_";
        else
            loadText = "level_transition_overwater_" + currentLevel + "_";

        if (currentPhase == "")
            loadText += "1";
        else
            loadText += "2";

        levelTransitionPanel.parent = GameObject.Find("CenterAnchor").transform;
        levelTransitionPanel.localPosition = new Vector3(0, 0, 0);
        
        // On Phase2 the checkpoint text plays first, and the coroutine waits 2 seconds before
        // switching to the level text and playing its default animation.
        if (currentPhase == "Phase2")
        {
            ((TransitionScreenControl)levelTransitionPanel.GetComponent(typeof(TransitionScreenControl))).SetText(Localization.Localize("level_Transition_check_point"));
            
            StartCoroutine(((TransitionScreenControl)levelTransitionPanel.GetComponent(typeof(TransitionScreenControl))).PlayAnimation(1.25f, .75f));
            yield return new WaitForSeconds(2);
        }

        ((TransitionScreenControl)levelTransitionPanel.GetComponent(typeof(TransitionScreenControl))).SetText(Localization.Localize(loadText));
        
        ((TransitionScreenControl)levelTransitionPanel.GetComponent(typeof(TransitionScreenControl))).PlayAnimation();
    }
	
	public void continueLevel()
    {
        // In time trial a KO sends the player back through the levelLoader scene instead of
        // respawning in place.
        if (bossTimeTrialMode)
            Application.LoadLevel("levelLoader");
        else
            RespawnPlayer();
    }
	
	/// <summary>
	/// Respawn runs on a fixed timeline: fade the player out over 0.5 s, move them at 0.5 s, fade
	/// them back in at 1.5 s and restore control at 2.0 s.
	/// </summary>
	void RespawnPlayer()
    {
        EasyAnalytics.Instance.sendEventWith("GAME", "Respawned on stage " + currentLevel, "", 0L);

        isKOed = false;
        koPanel.gameObject.SetActive(false);

        playerControl.isColorSet = true;
        HOTween.To(playerControl, 0.5f, "PlayerColor", new Color(1, 1, 1, 0));
        Invoke("MovePlayerToRespawnPoint", 0.5f);
        Invoke("FadePlayerBackIn", 1.5f);
        Invoke("BringPlayerBackToLife", 2.0f);
    }
	
	/// <summary>
	/// The player is raised to at least y 15 and made inert, with no gravity, colliders or
	/// velocity, before being tweened to a respawn point.
	/// </summary>
	public void MovePlayerToRespawnPoint()
    {
        if (playerHolder.position.y < 15)
        {
            Vector3 p_playerPos = playerHolder.position;
            p_playerPos.y = 15;
            playerHolder.position = p_playerPos;
        }

        playerHolder.rigidbody.useGravity = false;
        Collider[] playerColliders = (Collider[])playerHolder.GetComponentsInChildren(typeof(Collider));
        for (int i = 0; i < playerColliders.Length; i++)
            playerColliders[i].enabled = false;

        playerHolder.rigidbody.velocity = Vector3.zero;

        // 9999999 is a sentinel for "none found yet". The first pass picks the nearest point ahead
        // of the player: at x 100 with points at 80, 130 and 160 it picks 130.
        Vector3 furthestRespawnPoint = new Vector3(9999999.0f, 0, 0);
        foreach (RespawnPointControl respawnPoint in (RespawnPointControl[])FindObjectsOfType(typeof(RespawnPointControl)))
            if (respawnPoint.transform.position.x > playerHolder.position.x)
                if (respawnPoint.transform.position.x < furthestRespawnPoint.x)
                    furthestRespawnPoint = respawnPoint.transform.position;

        // With no point ahead, the second pass takes the closest point by absolute distance; with
        // points only at 40 and 80 and the player at 100, it picks 80.
        if (furthestRespawnPoint.x == 9999999.0f)
        {
            foreach (RespawnPointControl respawnPoint in (RespawnPointControl[])FindObjectsOfType(typeof(RespawnPointControl)))
                if (Mathf.Abs(respawnPoint.transform.position.x - playerHolder.position.x) < Mathf.Abs(furthestRespawnPoint.x - playerHolder.position.x))
                    furthestRespawnPoint = respawnPoint.transform.position;
        }

        // Depth is forced to 0 so the player returns to the play plane whatever z the marker has.
        furthestRespawnPoint = new Vector3(furthestRespawnPoint.x, furthestRespawnPoint.y, 0);

        HOTween.To(playerHolder, 1.0f, "position", furthestRespawnPoint);

        //Reset the boss, and any other place holders
        if (currentResumePhase == "BossFight")
        {
            // Level 1 moves the boss to 5 units before the nearest action trigger lying more than
            // 10 units past the respawn point, and leaves the boss in place if no trigger
            // qualifies.
            Vector3 nearestGoodPosition = new Vector3(9999999.0f, 0, 0);
            if (currentLevel == 1)
            {
                Transform BenjaminHolder = ((BenjaminControl)FindObjectOfType(typeof(BenjaminControl))).transform;
                foreach (benjaminActionTrigger bAT in (benjaminActionTrigger[])FindObjectsOfType(typeof(benjaminActionTrigger)))
                    if (bAT.transform.position.x > furthestRespawnPoint.x + 10)
                        if (bAT.transform.position.x < nearestGoodPosition.x)
                            nearestGoodPosition = bAT.transform.position;

                if (nearestGoodPosition.x != 9999999.0f)
                {
                    nearestGoodPosition = new Vector3(nearestGoodPosition.x, nearestGoodPosition.y, 0);
                    BenjaminHolder.position = nearestGoodPosition - new Vector3(5, 0, 0);
                }

            }
            else if (currentLevel == 2)
            {
                ((PistolDaimyoMovementAreaControl)FindObjectOfType(typeof(PistolDaimyoMovementAreaControl))).transform.position = furthestRespawnPoint + new Vector3(20, 10, 0);
            }
            else if (currentLevel == 3)
            {
                // On levels 3 and 4 only the boss's x is moved, to 20 units past the respawn
                // point, keeping its height and depth.
                Vector3 machinePos = ((BinjaMachineControl)FindObjectOfType(typeof(BinjaMachineControl))).transform.position;
                machinePos.x = furthestRespawnPoint.x + 20;
                ((BinjaMachineControl)FindObjectOfType(typeof(BinjaMachineControl))).transform.position = machinePos;
            }
            else if (currentLevel == 4)
            {
                Vector3 zuluPos = ((ZuluGroundControl)FindObjectOfType(typeof(ZuluGroundControl))).transform.position;
                zuluPos.x = furthestRespawnPoint.x + 20;
                ((ZuluGroundControl)FindObjectOfType(typeof(ZuluGroundControl))).transform.position = zuluPos;
            }
        }
    }

    /// <summary>
    /// Final respawn step: it re-enables every player collider except the one named "Parry Pusher",
    /// which stays off, and restores gravity.
    /// </summary>
    public void BringPlayerBackToLife()
    {
        ((PlayerCameraControl)FindObjectOfType(typeof(PlayerCameraControl))).isDead = false;

        Collider[] playerColliders = (Collider[])playerHolder.GetComponentsInChildren(typeof(Collider));
        for (int i = 0; i < playerColliders.Length; i++)
            if (playerColliders[i].gameObject.name != "Parry Pusher")
                playerColliders[i].enabled = true;

        // The platform counter restarts at 0, and a 3-unit invincibility covers the return.
        playerControl.platformCount = 0;

        playerControl.StartInvincible(3);
        playerControl.StopPlayer(false);

        playerHolder.rigidbody.useGravity = true;
        playerControl.isColorSet = false;
        // Healing by the difference brings health to exactly the total and also plays the heal
        // flash and scale tweens.
        healPlayer(playerTotalHealth - playerHealth);
        InputsEnabled(true);

        // The pause button is shown, its collider re-enabled and its sprite restored to white,
        // since DisableAllInGameInputs disabled it on KO.
        puaseButton.SetActive(true);
        ((Collider)puaseButton.GetComponent(typeof(Collider))).enabled = true;
        ((UISprite)puaseButton.GetComponentInChildren(typeof(UISprite))).color = Color.white;
    }

    public void FadePlayerBackIn()
    {
        playerControl.BringBackToLife();

        // Velocity is zeroed again while the position tween from MovePlayerToRespawnPoint may
        // still be running.
        playerHolder.rigidbody.velocity = Vector3.zero;
        HOTween.To(playerControl, 0.5f, "PlayerColor", new Color(1, 1, 1, 1));
    }

    /// <summary>
    /// Instantiates the pool's prefab directly instead of calling the pool's Spawn, between two
    /// identical print markers.
    /// </summary>
    public void ProfileBinjaBody()
    {
        print("Before:Sample");
        Instantiate(PoolManager.Pools["BinjaBodies"].prefabs["BinjaBodyBlueNoClips"]);
        print("Before:Sample");
    }
	
	//--------------------------------------------------------------
    //for debugging
    //
    // This was added to help kill the boss during testing
    //--------------------------------------------------------------
    public void KillBoss()
    {
        damageBoss(1000);
    }


    //--------------------------------------------------------------
    //for debugging
    //
    // This was added to help kill the player during testing
    //--------------------------------------------------------------
    public void KillPlayer() 
    {
        // 100 is above every starting health set in Awake (at most 60), so one call always reaches
        // the KO check.
        damagePlayer(100f);
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (escapeHandled)
                return;

            escapeHandled = true;
            // An open credit shop takes Escape first by running its close button's click handler;
            // the pause logic below still runs in the same frame.
            if (GameObject.Find("CreditShopPanel") && GameObject.Find("CreditShopPanel").activeInHierarchy)
                ((BuyLivesKOBackControl)GameObject.Find("CreditShopPanel").transform.Find("Top Anchor/CloseButton").GetComponent(typeof(BuyLivesKOBackControl))).OnClick();
            
            // Escape unpauses when the menu is open. Otherwise it goes through
            // OnApplicationPause(true), which refuses to pause during a KO or stage clear.
            if (pauseMenu.activeInHierarchy)
                togglePause();
            else
                OnApplicationPause(true);
        }
        else
            escapeHandled = false;

        // The phase is re-evaluated every frame, so a change to spawnedPlatformsCount takes effect
        // on the next Update.
        setCurrentPhase();
    }
	
	/// <summary>
	/// Health is capped at the total. The portrait and bar colour tweens start from green, and the
	/// bar's scale pulse plays only on heal.
	/// </summary>
	public void healPlayer(float amount)
    {
        playerHealth += amount;
        if (playerHealth > playerTotalHealth)
            playerHealth = playerTotalHealth;

        playerPortraitAnimation.from = new Color(0, 255, 0);
        playerHealthBarAnimationColor.from = new Color(0, 255, 0);

        playerHealthBarAnimationScale.Reset();
        playerHealthBarAnimationScale.Play(true);
        UpdatePlayerHealth();
    }

    /// <summary>
    /// Health is not clamped at zero. isKOed makes onPlayerDead run once, even though damage keeps
    /// arriving while the KO panel is up.
    /// </summary>
    public void damagePlayer(float amount)
    {
        playerHealth -= amount;
        playerDamaged = true;

        playerPortraitAnimation.from = new Color(255, 0, 0);
        playerHealthBarAnimationColor.from = new Color(255, 0, 0);

        UpdatePlayerHealth();

        if (!isKOed && playerHealth <= 0)
            onPlayerDead();
    }

    void UpdatePlayerHealth()
    {
        // The bar fill is current over total; for example, 15 of 20 gives 0.75.
        playerHealthBar.fillAmount = playerHealth / playerTotalHealth;

        // Each tween is reset before playing, so it restarts from the "from" colour set just
        // before by healPlayer or damagePlayer.
        playerPortraitAnimation.Reset();
        playerPortraitAnimation.Play(true);

        playerHealthBarAnimationColor.Reset();
        playerHealthBarAnimationColor.Play(true);
    }
	
    public void DisableAllInGameInputs()
    {
        InputsEnabled(false);
        SpecialEnabled(false);
        ((UIButton)pauseButtonControl.GetComponent(typeof(UIButton))).isEnabled = false;
    }
	
	/// <summary>
	/// The KO path runs only once per death and never after the boss is dead.
	/// </summary>
	public void onPlayerDead()
    {
        if (isKOed || bossDead)
            return;

        EasyAnalytics.Instance.sendEventWith("GAME", "Died on stage " + currentLevel, "", 0L);

        DisableAllInGameInputs();

        // A KO discards the accumulated boss battle score.
        bossBattleScore = 0;

        isKOed = true;
        koPanel.gameObject.SetActive(true);
        // The panel is placed under the game UI at the origin with unit scale, and its right
        // anchor is given the UI camera.
        koPanel.transform.parent = GameObject.Find("GameScene UI").transform;
        koPanel.transform.localPosition = Vector3.zero;
        koPanel.transform.localScale = Vector3.one;
        ((UIAnchor)koPanel.Find("AnchorRight").GetComponent(typeof(UIAnchor))).uiCamera= (Camera)GameObject.Find("UICamera").GetComponent(typeof(Camera));

        ((KOScreenControl)koPanel.GetComponent(typeof(KOScreenControl))).PlayAnimation();

        playerControl.onPlayerDead();
    }

    public bool isEndOfLevel()
    {
        // Both end phases count as end of level.
        return currentPhase == "EndOfLevel" || currentPhase == "FakeBossFight";
    }
	
	/// <summary>
	/// Outside the tutorial, once spawnedPlatformsCount exceeds the maximum (for example 8 &gt; 7),
	/// "" becomes "Phase2" and the count restarts at 0. Another 8 platforms then turn any non-empty
	/// phase into "BossFight".
	/// </summary>
	public void setCurrentPhase() 
    {	
        if (tutorialEnabled && currentLevel == 1)
        {
            // In the level 1 tutorial the phase is forced to "TutorialStart" on every call until
            // the tutorial boss dies. After that, a phase still at "TutorialStart" goes straight
            // to "FakeBossFight" once the count is exceeded, because it is not "".
            if (!tutorialBossDead)
                currentPhase = "TutorialStart";
            if (tutorialBossDead && spawnedPlatformsCount > maxPlatformsCount)
                if (currentPhase == "")
                {
                    currentPhase = "Phase2";
                    spawnedPlatformsCount = 0;
                }
                else
                    currentPhase = "FakeBossFight";
        }
        else
        {          
            if (spawnedPlatformsCount > maxPlatformsCount)
                if (currentPhase == "")
                {
                    currentPhase = "Phase2";
                    spawnedPlatformsCount = 0;
                }
                else
                    currentPhase = "BossFight";
        }
    } 
	
	/// <summary>
	/// Acts only in Phase2: it makes Phase2 the resume phase, clears bigPhase, switches enemies to
	/// phase 2 and replays the level transition.
	/// </summary>
	public void passedPhase()
    {
        if (currentPhase == "Phase2")
        {
            currentResumePhase = currentPhase;
            bigPhase = false;
            currentBinjaPhase = 2;
            StartCoroutine(PlayLevelTransition());
        }
    }
    public void setBigPhase()
    {
        if (currentPhase == "Phase2")
            bigPhase = true;
    }
	
	public void damageBoss(float amount)
    {
        if (bossDead)
            return;

        bossHealth -= amount;
        // The boss bar fill is remaining over starting health; 75 damage to a 300-health boss
        // gives 0.75.
        bossHealthBar.fillAmount = bossHealth / bossHealthStart; 

        if (bossHealth <= 0)
        {
            // Level 1 runs its death as a coroutine, level 2 calls it directly, level 3 only finds
            // the holder, and level 4 leaves bossPos null, which skips the part explosions in
            // onBossDead.
            GameObject bossPos = null;
            if (currentLevel == 1)
            {
                bossPos = GameObject.Find("BenjaminHolder");
                StartCoroutine(((BenjaminControl)bossPos.GetComponent(typeof(BenjaminControl))).playDeath());
            }
            else if (currentLevel == 2)
            {
                bossPos = GameObject.Find("PistolDaimyo Holder");
                ((PistolDaimyoController)bossPos.GetComponent(typeof(PistolDaimyoController))).playDeath();
            }
            else if (currentLevel == 3)
            {
                bossPos = GameObject.Find("BinjaMachine Holder");
            }
            playerControl.playWin();
            onBossDead(bossPos);
        }
    }
	
	public void onStageComplete()
    {
  		// Time trial wins grant no completion achievement.
  		if (PlayerPrefs.GetInt("BossTimeTrialModeEnabled") == 1)
              return;

          // Level 3 credits the finishing character by index. Index 6 has no case there, and level
          // 4 increments the Bravo_Master achievement for any character.
          if (currentLevel == 3)
          {
        	  switch (PlayerPrefs.GetInt("ActivatedPlayer"))
          		{
              		case 0: 
              			Achievements.increment("Beat_the_game_with_Bravoman", 1);
              			break;
              		case 5: 
              			Achievements.increment("Beat_the_game_with_AntiBravoman", 1);
              			break;
              		case 2: 
              			Achievements.increment("Beat_the_game_with_Brave_Man", 1);
              			break;
              		case 1: 
              			Achievements.increment("Beat_the_game_with_Bravo_Woman", 1);
              			break;
              		case 4: 
              			Achievements.increment("Beat_the_game_with_Alpha_Man", 1);
              			break;
              		case 3: 
              			Achievements.increment("Beat_the_game_with_Waya_Hime", 1);
              			break;
          		}
          }
          else if (currentLevel == 4)
          {
  				Achievements.increment("Beat_the_game_with_Bravo_Master", 1);
          }
    }

    public float getBossHealth() { return bossHealth; }
	
	public float getBossHealthPercent() { return (bossHealth / bossHealthStart) * 100; }

    /// <summary>
    /// Prints scores for three fixed level 4, difficulty 2 scenarios, then sets currentLevel to 1
    /// whatever it was before. In the first, health 41/60 and 115 s against a 210 s goal give about
    /// 169,200.
    /// </summary>
    private void TestScore()
    {
        currentLevel = 4;
        bossBattleDifficulty = 2;
        playerTotalHealth = 60;

        bossBattleScore = 600;
        playerHealth = 41;
        bossBattleTotalTime = 115;
        print("3HardestScore:" + GetBossBattleScore());

        bossBattleScore = 600;
        playerHealth = 5;
        bossBattleTotalTime = 6 * 60 + 30;
        print("3HardestScore:" + GetBossBattleScore());

        bossBattleScore = 600;
        playerHealth = 1;
        bossBattleTotalTime = 8 * 60 + 30;
        print("3HardestScore:" + GetBossBattleScore());

        currentLevel = 1;
    }

    /// <summary>
    /// Returns the goal time in seconds; for example, level 2 on difficulty 1 is 35 s. Any other
    /// level or difficulty returns 0.
    /// </summary>
    private float GetBossBattleGoalTime()
    {
        if (currentLevel == 1)
        {
            if (bossBattleDifficulty == 1)

                return 1.5f * 60;
            else if (bossBattleDifficulty == 2)
                return 2.0f * 60;
            else if (bossBattleDifficulty == 3)
                return 3.5f * 60;
        }
        else if (currentLevel == 2)
        {
            if (bossBattleDifficulty == 1)

                return 35;
            else if (bossBattleDifficulty == 2)
                return 60;
            else if (bossBattleDifficulty == 3)
                return 1.5f * 60;
        }
        else if (currentLevel == 3)
        {
            if (bossBattleDifficulty == 1)

                return 2 * 60;
            else if (bossBattleDifficulty == 2)
                return 3.5f * 60;
            else if (bossBattleDifficulty == 3)
                return 4.5f * 60;
        }
        else if (currentLevel == 4)
        {
            if (bossBattleDifficulty == 1)

                return 2 * 60;
            else if (bossBattleDifficulty == 2)
                return 3.5f * 60;
            else if (bossBattleDifficulty == 3)
                return 5 * 60;
        }
        return 0;
    }

    private int GetBossBattleScore()
    {
        int returnScore = 0;
        float goalTime = GetBossBattleGoalTime();
        float timeScore = 0;
        // Health ratio from 0 to 1; a negative value is possible, since damagePlayer does not
        // clamp.
        float healthPercent = playerHealth / playerTotalHealth;
        float difficultyMult = 0;

        // Difficulty gives 1.0, 1.5 or 2.0, then levels 1, 2 and 4 scale it by 0.5, 0.65 and 0.9;
        // level 3 keeps it unscaled.
        if (bossBattleDifficulty == 1)
            difficultyMult = 1.0f;
        else if (bossBattleDifficulty == 2)
            difficultyMult = 1.5f;
        else if (bossBattleDifficulty == 3)
            difficultyMult = 2.0f;

        if (currentLevel == 1)
            difficultyMult *= 0.5f;
        else if (currentLevel == 2)
            difficultyMult *= 0.65f;
        else if (currentLevel == 4)
            difficultyMult *= 0.9f;

        // The health bonus is 25000 only at exactly full health, then 10000, 5000 or 2500 down to
        // 70%, and 0 below that.
        if (healthPercent == 1.0f)
            timeScore = 25000;
        else if (healthPercent >= 0.9f)
            timeScore = 10000;
        else if (healthPercent >= 0.8f)
            timeScore = 5000;
        else if (healthPercent >= 0.7f)
            timeScore = 2500;

        // timeDecrease is the health ratio times goal time over actual time, so beating the goal
        // pushes it above 1. A goal of 0 makes the divisor infinite, which gives 0.
        float timeDecrease = healthPercent * (1.0f / (bossBattleTotalTime / goalTime));
        returnScore = (int)(bossBattleScore * timeDecrease);
        // Both the earned battle score and the difficulty-weighted base of 100000 plus the health
        // bonus are scaled by the same factor, truncated to int at each step.
        returnScore = (int)(returnScore + (difficultyMult * (100000 + timeScore)) * timeDecrease);

        return returnScore;
    }
	
	public void onBossDead(GameObject bossPos)
    {
        // Marks the boss dead before anything else, so later damageBoss and onPlayerDead calls
        // return early.
        bossDead = true;

        DisableAllInGameInputs();
        onStageComplete();

        // No-damage achievements need full health and no hit all scene, and do not count in the
        // level 1 tutorial.
        if (playerHealth == playerTotalHealth && !playerDamaged)
            if (!tutorialEnabled || currentLevel != 1)
            {

                Achievements.increment("completed_stage_without_getting_damaged", 1);
                if (currentLevel == 1)
                {
                    Achievements.increment("defeat_benjamin_without_getting_damaged", 1);
                }
                else if (currentLevel == 2)
                {
                    Achievements.increment("defeat_Pistol_Daimyo_without_getting_damaged", 1);
                }
                else if (currentLevel == 3)
                {
                    Achievements.increment("defeat_Dr_Bomb_without_getting_damaged", 1);
                }
            }
        if (currentLevel == 1 && !tutorialEnabled)
        {
            Achievements.increment("defeat_benjamin", 1);
        }
        else if (currentLevel == 2)
        {
            Achievements.increment("defeat_pistol_daimyo", 1);
        }
        else if (currentLevel == 3)
        {
            Achievements.increment("defeat_Dr_Bomb", 1);
        }
        else if (currentLevel == 4)
        {
            Achievements.increment("defeat_Zulu", 1);
        }

        if (bossTimeTrialMode)
        {
            EasyAnalytics.Instance.sendEventWith("GAME", "Killed boss on boss time trail stage " + currentLevel, "", 0L);

            // The fight time is measured from bossBattleStartTime to now; the per-level,
            // per-difficulty best score is kept under keys such as "Boss2_Difficulty_3_Score".
            bossBattleTotalTime = Time.time - bossBattleStartTime;
            bossBattleScore = GetBossBattleScore();

            if (PlayerPrefs.GetInt("Boss" + currentLevel + "_Difficulty_" + bossBattleDifficulty + "_Score", 0) < bossBattleScore)
                PlayerPrefs.SetInt("Boss" + currentLevel + "_Difficulty_" + bossBattleDifficulty + "_Score", bossBattleScore);

            TopScores.AddScore(currentLevel, bossBattleScore);
        }  

        // Five boss-part bursts spawn around the boss. Integer Random.Range(-2, 2) gives x offsets
        // of -2 to 1, while y uses a float range.
        if (bossPos != null)
            if (!tutorialEnabled || (tutorialEnabled && tutorialBossDead))
                for (int i = 0; i < 5; i++)
                {
                    Transform sPos = PoolManager.Pools["Effects"].Spawn(PoolManager.Pools["Effects"].prefabs["BinjaParts"]);
                    sPos.transform.position = bossPos.transform.position + new Vector3(Random.Range(-2, 2), Random.Range(-2.0f, 2.0f), 0);
                    ((BinjaPartsExplode)sPos.GetComponent(typeof(BinjaPartsExplode))).SetBossParts();
                    ((BinjaPartsExplode)sPos.GetComponent(typeof(BinjaPartsExplode))).SpawnParts();
                }

        StartCoroutine(stageClearPart1());
    }

    public IEnumerator stageClearPart1()
    {
        // GetComponentsInChildren includes the holder's own collider, so everything is disabled
        // first and then the root collider alone is turned back on.
        Collider[] playerColliders = (Collider[])playerHolder.GetComponentsInChildren(typeof(Collider));
        for (int i = 0; i < playerColliders.Length; i++)
            playerColliders[i].enabled = false;
        ((Collider)playerHolder.GetComponent(typeof(Collider))).enabled = true;

        // Both waits use scaled time, so they stall while the game is paused.
        yield return new WaitForSeconds(.5f);

        if (!tutorialEnabled || (tutorialEnabled && tutorialBossDead))
            FadeToBlackShowingPlayer();

        yield return new WaitForSeconds(1);

        // && binds tighter than ||, so this also passes whenever currentLevel is not 1, even in an
        // unfinished tutorial.
        if (!tutorialEnabled || (tutorialEnabled && tutorialBossDead || currentLevel != 1))
            Invoke("stageClearPart2", 0.1f);
    }

    public void stageClearPart2()
    {
        StageClearScreenControl stageClearScreen = (StageClearScreenControl)stageClearPanel.GetComponent(typeof(StageClearScreenControl));
        stageClearPanel.SetActive(true);
        stageClearPanel.transform.localPosition = new Vector3(0, 0, -100);
        stageClearPanel.transform.localScale = Vector3.one;

        ((UISprite)GameObject.Find("BossSprite").GetComponent(typeof(UISprite))).spriteName = "ScreenIllo_Stage" + currentLevel.ToString() + "Clear";
        ((UISprite)GameObject.Find("BossSprite").GetComponent(typeof(UISprite))).MakePixelPerfect();

        if (currentLevel > 2)
            ((UISprite)GameObject.Find("BossSprite").GetComponent(typeof(UISprite))).transform.localScale = ((UISprite)GameObject.Find("BossSprite").GetComponent(typeof(UISprite))).transform.localScale * 2;

        stageClearScreen.PlayAnimation();

        // Achievements are saved on every stage clear, including time trial and tutorial runs.
        Achievements.saveAchievements();

        if (!bossTimeTrialMode)

            if (!tutorialEnabled || (tutorialEnabled && tutorialBossDead))
            {
                EasyAnalytics.Instance.sendEventWith("GAME", "Killed boss on stage " + currentLevel, "", 0L);

                // Unlocks are written only for real runs. The character enum is concatenated by
                // name, giving keys such as "StageClear2Braveman".
                PlayerPrefs.SetInt("BossKilled" + currentLevel, 1);
                PlayerPrefs.SetInt("StageClear" + currentLevel + this.currentCharacter, 1);
            }
    }

    public void FadeToBlackShowingPlayer()
    {
        // Both cameras tilt 3 degrees over 3 seconds while the black overlay fades in over 1.5 s.
        // LevelBackedOut then hides the level camera, leaving the player-only camera over black.
        playerControl.playerOnlyCamera.gameObject.SetActive(true);
        HOTween.To(playerControl.levelCamera.transform, 3.0f, "localEulerAngles", new Vector3(3.0f, 0, 0));
        HOTween.To(playerControl.playerOnlyCamera.transform, 3.0f, "localEulerAngles", new Vector3(3.0f, 0, 0));

        blackTranSprite.gameObject.SetActive(true);
        HOTween.To(blackTranSprite, 1.5f, new TweenParms().Prop("color", new Color(0, 0, 0, 1)).OnComplete(LevelBackedOut));

        // Gravity and velocity are cleared so the player hangs in place during the fade.
        playerHolder.rigidbody.useGravity = false;
        playerHolder.rigidbody.velocity = new Vector3(0, 0, 0);
    }

    void LevelBackedOut()
    {
        playerControl.levelCamera.gameObject.SetActive(false);
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        // Only pauses, never resumes: the game must not already be paused, in a KO, or on the
        // stage clear screen.
        if (Time.timeScale != PAUSE_TIMESCALE)
            if (pauseStatus && !isKOed && !stageClearPanel.activeInHierarchy)
                togglePause();
    }
	
	public void OnApplicationFocus(bool focusStatus)
    {
         // Losing focus requests a pause; regaining focus passes false, which does nothing.
         OnApplicationPause(!focusStatus);
    }

    public void togglePause()
    {
        togglePause(false);
    }

    public void togglePause(bool fromPauseButton)
    {
        if (!pauseMenu)
            return;

        // The pause state is read from the time scale. LowerLeftAnchor is shrunk to 0.0001 while
        // paused and restored on resume.
        if (Time.timeScale == PAUSE_TIMESCALE)
        {
            pauseMenu.SetActive(false);
            Time.timeScale = 1;
            GameObject.Find("LowerLeftAnchor").transform.localScale = new Vector3(1, 1, 1);

            // A resume from the pause button leaves InputControl.paused as it is; every pause sets
            // it to true.
            if (!fromPauseButton)

                ((InputControl)inputControl.GetComponent(typeof(InputControl))).paused = false;
        }
        else
        {
            pauseMenu.SetActive(true);
            Time.timeScale = PAUSE_TIMESCALE;
            GameObject.Find("LowerLeftAnchor").transform.localScale = new Vector3(.0001f, .0001f, 1);

            ((InputControl)inputControl.GetComponent(typeof(InputControl))).paused = true;
        }
    }

    public void InputsEnabled(bool enabled)
    {
        ((UIButton)jumpButton.GetComponent(typeof(UIButton))).isEnabled = enabled;
        ((UIButton)parryButton.GetComponent(typeof(UIButton))).isEnabled = enabled;

        // The special button and overlay are left untouched in an unfinished tutorial.
        if (!tutorialEnabled || (tutorialEnabled && tutorialBossDead))
        {
            specialButton.isEnabled = enabled;
            specialOverlaySpriteGO.SetActive(enabled);

            // When re-enabling a meter that is not full, the colour fix is deferred with a
            // zero-delay Invoke instead of running now.
            if(enabled && specialOverlaySprite.fillAmount < 1)
                Invoke("GreenSpecialWorkAround", 0);
        }

        inputControl.SetActive(enabled);
    }

    /// <summary>
    /// Stops the tweens on the overlay and its grandparent, then sets it white, the same colour
    /// setSpecialMeter uses below full.
    /// </summary>
    public void GreenSpecialWorkAround()
    {
        ((TweenColor)specialOverlaySprite.transform.parent.parent.GetComponent(typeof(TweenColor))).enabled = false;

        if ((TweenColor)specialOverlaySprite.GetComponent(typeof(TweenColor)))
            ((TweenColor)specialOverlaySprite.GetComponent(typeof(TweenColor))).enabled = false;

        specialOverlaySprite.color = new Color(1, 1, 1, 1);

    }

    /// <summary>
    /// Unlike InputsEnabled, this ignores the tutorial condition.
    /// </summary>
    public void SpecialEnabled(bool enabled)
    {
        specialButton.isEnabled = enabled;
        specialOverlaySprite.gameObject.SetActive(enabled);
    }

    public void EnableParry(bool enabled)
    {
        ((UIButton)parryButton.GetComponent(typeof(UIButton))).isEnabled = enabled;
    }

    public void EnableJump(bool enabled)
    {
        ((UIButton)jumpButton.GetComponent(typeof(UIButton))).isEnabled = enabled;
    }

    /// <summary>
    /// Attack input is the whole Input object, the same one InputsEnabled toggles.
    /// </summary>
    public void EnableAttack(bool enabled)
    {
        inputControl.SetActive(enabled);
    }

    public void setSpecialMeter(int amount)
    {
        // Amount is a percentage, so 50 gives a fill of 0.5. At 100 or more the colour is left
        // unchanged, for flashSpecialMeter to tint.
        specialOverlaySprite.fillAmount = amount / 100f;
        if (amount < 100)
            specialOverlaySprite.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Replays the parent's colour and scale tweens, then after 0.5 s of scaled time sets the green
    /// full-meter tint.
    /// </summary>
    public IEnumerator flashSpecialMeter()
    {
        ((TweenColor)specialOverlaySprite.transform.parent.GetComponent(typeof(TweenColor))).Reset();
        ((TweenColor)specialOverlaySprite.transform.parent.GetComponent(typeof(TweenColor))).Play(true);

        ((TweenScale)specialOverlaySprite.transform.parent.GetComponent(typeof(TweenScale))).Reset();
        ((TweenScale)specialOverlaySprite.transform.parent.GetComponent(typeof(TweenScale))).Play(true);

        yield return new WaitForSeconds(.5f);
        specialOverlaySprite.color = new Color(0, 1, 0, .64f);
    }

    

    /// <summary>
    /// Runs once per scene: it freezes input and the player, destroys current enemies and opens the
    /// pre-water dialogue for the current character.
    /// </summary>
    public void prepareForUnderwater()
    {
        if (underwaterDialogDisplayed)
            return;
        underwaterDialogDisplayed = true;
        InputsEnabled(false);
        playerControl.StopPlayer(true);
        KillEnemies();

        dialog.SetActive(true);

        string sequenceDialogFileName = null;

        switch (this.currentCharacter)
        {   
            case PlayableCharacter.Bravoman:           
                    sequenceDialogFileName = "PreWaterStage" + currentLevel + "_Bravoman_BM_00_dialogue_1";

                break;
            case PlayableCharacter.BravoWoman:
                
                    sequenceDialogFileName = "PreWaterStage" + currentLevel + "_Bravowoman_BWM_00_dialogue_1";
                
                break;
            case PlayableCharacter.Braveman:
                
                    sequenceDialogFileName = "PreWaterStage" + currentLevel + "_Braveman_BRM_00_dialogue_1";
                
                break;
            case PlayableCharacter.WayaHime:
                
                    sequenceDialogFileName = "PreWaterStage" + currentLevel + "_WayaHime_WH_00_dialogue_1";
                
                break;
            case PlayableCharacter.Alpha:
                
                    sequenceDialogFileName = "PreWaterStage" + currentLevel + "_Alphaman_AM_00_dialogue_1";
                
                break;
            case PlayableCharacter.AntiBravoman:
                sequenceDialogFileName = "PreWaterStage" + currentLevel + "_Antibravoman_ABM_00_dialogue_1";
                break;
        }

        // These keys make the next load of this scene resume in Phase2 with
        // continuedFromUnderwater set; Awake clears them on that load.
        PlayerPrefs.SetInt("continued_FromUnderwater", 1);
        PlayerPrefs.SetString("continued_spawnedPlatformsPhase", "Phase2");

	dialogControl.playSequence(sequenceDialogFileName, dialogDone);
        

    }

    /// <summary>
    /// Runs once per scene and never in time trial. Names follow "Lv" + level + "Start_" +
    /// character, such as "Lv3Start_WayaHime".
    /// </summary>
    public void playLevelDialog()
    {
        if (levelDialogDisplayed || bossTimeTrialMode)
            return;
        levelDialogDisplayed = true;
        InputsEnabled(false);
        playerControl.StopPlayer(true);

        dialog.SetActive(true);

        string sequenceDialogFileName = null;

        switch (this.currentCharacter)
        {
            case PlayableCharacter.Bravoman:
                // Bravoman on level 1 has no intro: dialogDone runs at once, and the break leaves
                // the switch before playSequence.
                if (currentLevel == 1)
                {
                    dialogDone();
                    break;
                }
                else
                    sequenceDialogFileName = "Lv" + currentLevel + "Start_Bravoman";
                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;
            case PlayableCharacter.BravoWoman:

                sequenceDialogFileName = "Lv" + currentLevel + "Start_Bravowoman";

                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;
            case PlayableCharacter.Braveman:

                sequenceDialogFileName = "Lv" + currentLevel + "Start_Braveman";

                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;
            case PlayableCharacter.WayaHime:

                sequenceDialogFileName = "Lv" + currentLevel + "Start_WayaHime";

                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;
            case PlayableCharacter.Alpha:

                sequenceDialogFileName = "Lv" + currentLevel + "Start_Alphaman";

                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;
            case PlayableCharacter.AntiBravoman:
                sequenceDialogFileName = "Lv" + currentLevel + "Start_AntiBravoman";
                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;

            case PlayableCharacter.BravoMaster:
                sequenceDialogFileName = "Lv" + currentLevel + "Start_Bravomaster";
                dialogControl.playSequence(sequenceDialogFileName, dialogDone);
                break;
        }
    }

    public void dialogDone()
    {
        // Unfreezes the player and enemies, then restores input; after the underwater dialogue it
        // also grants a 60-unit invincibility.
        ResumeAction();
        InputsEnabled(true);

        if (underwaterDialogDisplayed)
            playerControl.StartInvincible(60);

    }

    public void doLoadUnderwater()
    {
        EasyAnalytics.Instance.sendEventWith("GAME", "Entered underwater on stage " + currentLevel, "", 0L);

        // Syncs the player, stores "Underwater" as the level to load, then loads the levelLoader
        // scene.
        playerControl.sync();
        PlayerPrefs.SetString("levelToLoad", "Underwater");
        Application.LoadLevel("levelLoader");
    }
	
	
	/// <summary>
	/// Runs every 0.5 s from Start. While a dialogue is visible it cancels any queued single-flyer
	/// spawns, and otherwise it waits for the player to advance.
	/// </summary>
	public void SpawnBinjaFlyers()
    {
        if (dialogControl.isVisible)
        {
            CancelInvoke("SpawnBinjaFlyer");
        }
        else
        {
            //Only spawn if the player has moved 5 meters since the last wave
            if (lastPlayerXOnFlyerSpawn <= playerHolder.transform.position.x - 5)
            {
                // Level 4 checks its bomber bodies and other levels check ground enemies under
                // PlatformsAndBackground; Renderer.isVisible is true when any camera renders the
                // object.
                bool isBinjaCurrentlyVisible = false;

                //This will check each stages normal ground type for visibility
                if (currentLevel == 4)
                {
                    foreach (AttackBomberBodyControl attackBomberBodyControl in (AttackBomberBodyControl[])platformsAndBackGroundTransform.GetComponentsInChildren(typeof(AttackBomberBodyControl)))
                        if (attackBomberBodyControl.renderer.isVisible)
                        {

                            isBinjaCurrentlyVisible = true;
                            break;
                        }
                }
                else
                {

                    foreach (binjaBodyControl Binja in (binjaBodyControl[])platformsAndBackGroundTransform.GetComponentsInChildren(typeof(binjaBodyControl)))
                        if (Binja.renderer.isVisible)
                        {

                            isBinjaCurrentlyVisible = true;
                            break;
                        }
                }

                
                
                
                // Only checks past the 5-unit gate count. For example, level 3 needs 4 consecutive
                // empty checks before a wave, and any visible enemy resets the count.
                if (!isBinjaCurrentlyVisible)
                {
                    noBinjasCount++;

                    if (noBinjasCount >= maxPassesWithNoBinjas)
                    {
                        // The integer Random.Range excludes the upper bound, so 1 to the maximum:
                        // level 1 (max 1) always yields 1, and level 4 (max 4) yields 1 to 4.
                        binjasFlyersToSpawn = Random.Range(1, maxFlyersToSpawn + 1);
                        // Starts the wave, then records the player's x so the next wave needs
                        // another 5 units of progress.
                        SpawnBinjaFlyer();
                        noBinjasCount = 0;
                        lastPlayerXOnFlyerSpawn = playerHolder.transform.position.x;
                    }
                }
                else
                    noBinjasCount = 0;
            }
            else
                return;
        }
    }
	
	/// <summary>
	/// Spawns one flyer and re-invokes itself after 0.2 to 0.5 s until the count reaches zero; a
	/// wave of 3 spawns one now and two more later.
	/// </summary>
	public void SpawnBinjaFlyer()
    {
        SpawnFlyer();
        binjasFlyersToSpawn--;
        if (binjasFlyersToSpawn > 0)
            Invoke("SpawnBinjaFlyer", Random.Range(.2f, .5f));
    }

    public void setBinjasActive(bool active)
    {
        binjasActive = active;

        if (!active)
        {
            CancelInvoke("SpawnBinjaFlyers");
            CancelInvoke("SpawnBinjaFlyer");
        }
    }
	
	public void SpawnFlyer()
    {
        // Level 4 spawns its own flyer prefab from the same pool.
        if (currentLevel == 4)
            PoolManager.Pools["BinjaBodies"].Spawn(PoolManager.Pools["BinjaBodies"].prefabs["MiniZuluFlyer"]);
        else
            PoolManager.Pools["BinjaBodies"].Spawn(PoolManager.Pools["BinjaBodies"].prefabs["BinjaFlyer"]);
    }

    public void PauseAction()
    {
        // Freezes the player and halts every ground enemy and flyer found in the scene.
        playerControl.StartInvincible(0, false);
        playerControl.StopPlayer(true);

        foreach (BinjaControl binja in (BinjaControl[])FindObjectsOfType(typeof(BinjaControl)))
            binja.stopBinja();

        foreach (BinjaFlyerControl flyer in (BinjaFlyerControl[])FindObjectsOfType(typeof(BinjaFlyerControl)))
            flyer.stopMoving = true;
    }

    public void ResumeAction()
    {
        // Invincibility is ended only when the player has none of the temporary kind, which keeps
        // a running temporary invincibility.
        if (!playerControl.tempIsInvincible)
            playerControl.StopInvincible();
        playerControl.StopPlayer(false);

        foreach (BinjaControl binja in (BinjaControl[])FindObjectsOfType(typeof(BinjaControl)))
            binja.resumeBinja();

        foreach (BinjaFlyerControl flyer in (BinjaFlyerControl[])FindObjectsOfType(typeof(BinjaFlyerControl)))
            flyer.stopMoving = false;
    }

    /// <summary>
    /// Every ground enemy and flyer in the scene is destroyed through its death sequence, with
    /// false passed to each.
    /// </summary>
    public void KillEnemies()
    {
        foreach (BinjaControl binja in (BinjaControl[])FindObjectsOfType(typeof(BinjaControl)))
            binja.playExplodeSequence(false);

        foreach (BinjaFlyerControl flyer in (BinjaFlyerControl[])FindObjectsOfType(typeof(BinjaFlyerControl)))
            flyer.playDeath(false);
    }
	
}
