using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

// Does the engine's part of loading a "GameScene N" level, for the stage, binja, boss, stage end and tutorial tests:
// builds the objects the game's code finds by name, tag or type (no scene files exist), registers the
// "<Char>PlayerHolder" prefabs in Host.resources and the pool prefabs, and sets Host.LevelBuilder so
// Application.LoadLevel("GameScene N") and "levelLoader" load again. Art (sounds, clips) is blank.
public static class StageScene
{
	// The objects of a loaded stage. player, input, effects, dialog and mainCamera are filled once the level's Awake has
	// run (not yet in the scene callback of Load).
	public class Stage
	{
		public int level;
		public GameSceneController game;
		public PlayerControl player;
		public InputControl input;
		public EffectsManagerControl effects;
		public gameDialogController dialog;
		public Camera mainCamera;
		public GameObject ui, centerAnchor, lowerLeftAnchor, jumpButton, parryButton, specialButton, pauseButton, pauseMenu;
		public GameObject platforms;       // "PlatformsAndBackground": where the level's platforms, binjas and lotterymen go
		public GameObject stageClearPanel; // the game's stageClearPanel (empty; the stage end tests fill it)
		public Transform koPanel;          // the game's KOPanel prefab (KOScreenControl, "AnchorRight", "BGSprite")

		/// <summary>The player holder's own collider: what a trigger or collision of the level meets when the player touches it.</summary>
		public Collider playerCollider { get { return player.collider; } }
	}

	/// <summary>The player holder prefab names GameSceneController loads, by ActivatedPlayer.</summary>
	public static readonly string[] Holders = { "BravomanPlayerHolder", "BravowomanPlayerHolder", "BravemanPlayerHolder", "WayaHimePlayerHolder",
		"AlphaManPlayerHolder", "AntiBravomanPlayerHolder", "BravoMasterPlayerHolder" };

	/// <summary>Where the player holder starts; the level's ground is above GameSceneController.KILL_Y_POSITION.</summary>
	public static readonly Vector3 Start = new Vector3(0, 12, 0);

	/// <summary>Builds the objects of any other level the game loads (e.g. "Underwater", "HomeScene"); set by a test.</summary>
	public static Action<string> OtherLevel;

	static Action<Stage> extra;

	static StageScene()
	{
		Host.Resetting += () => { extra = null; OtherLevel = null; };
	}

	/// <summary>
	/// Loads "GameScene level" as the engine does (Awake once all objects exist) with player (a PlayableCharacter) as
	/// the character, chosen as the game chooses it (Choose) unless it is chosen already (BravoMaster, whom no one
	/// buys, as the epilogue that DialogTests runs leaves him chosen), and returns its objects after Awake (Start runs
	/// in the first Host.Frame). scene, when given, adds a test's own objects inside the build, before Awake (it is
	/// called again whenever the game reloads a GameScene); its Stage has only the objects made so far (up to
	/// stageClearPanel/koPanel).
	/// </summary>
	public static Stage Load(int level, int player, Action<Stage> scene = null)
	{
		if (player == (int)PlayableCharacter.BravoMaster) PlayerPrefs.SetInt("ActivatedPlayer", player);
		else if (player != PlayerPrefs.GetInt("ActivatedPlayer")) Choose((PlayableCharacter)player);
		extra = scene;
		Host.LevelBuilder = Build;
		Host.Build(() => Build("GameScene " + level));
		return Current();
	}

	// A player who bought character (a paid purchase: the billing stand-in's test call) and chose it on the hero
	// selection.
	public static void Choose(PlayableCharacter character)
	{
		BravomanStore.initialize();
		var heroes = new GameObject("HeroBuilder").AddComponent<HeroBuilder>();
		GoogleIAB.approveNextPurchaseForTest = true;
		heroes.BuyCharacter(character);
		Host.Frames(2);
		Host.Click(ChooseButton(character));
	}

	/// <summary>The hero selection's button that chooses character.</summary>
	public static GameObject ChooseButton(PlayableCharacter character)
	{
		var button = new GameObject("ChooseButton").AddComponent<ChooseCharacterButtonControl>();
		button.character = character;
		return button.gameObject;
	}

	/// <summary>
	/// Clicks a button that loads a "GameScene N" through "levelLoader" and follows that load as the engine does;
	/// returns the stage after its Awake, as Load does (ActivatedPlayer is what the game left). scene as in Load.
	/// </summary>
	public static Stage Enter(GameObject button, Action<Stage> scene = null)
	{
		extra = scene;
		Host.LevelBuilder = Build;
		Host.Click(button);
		Host.Frame();
		Host.RunUntil(() => Application.loadedLevelName.StartsWith("GameScene "), 100);
		return Current();
	}

	/// <summary>Starts boss level's time trial at difficulty with a click on its boss selector button (Enter).</summary>
	public static Stage TimeTrial(int level, int difficulty, Action<Stage> scene = null)
	{
		var button = new GameObject("BG").AddComponent<goToBossBattleButton>();
		button.levelToLoad = "GameScene " + level;
		button.bossBattleDifficulty = difficulty;
		return Enter(button.gameObject, scene);
	}

	/// <summary>The loaded stage's objects (e.g. after the game reloaded its level).</summary>
	public static Stage Current()
	{
		var game = (GameSceneController)UnityEngine.Object.FindObjectOfType(typeof(GameSceneController));
		if (!game) return null;
		var stage = new Stage { level = game.currentLevel, game = game };
		Find(stage);
		stage.player = (PlayerControl)UnityEngine.Object.FindObjectOfType(typeof(PlayerControl));
		stage.input = (InputControl)GameObject.Find("Input").GetComponent(typeof(InputControl));
		stage.effects = (EffectsManagerControl)GameObject.Find("EffectsManager").GetComponent(typeof(EffectsManagerControl));
		stage.dialog = (gameDialogController)GameObject.Find("DialogManager").GetComponent(typeof(gameDialogController));
		stage.mainCamera = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		return stage;
	}

	static void Find(Stage stage)
	{
		stage.ui = GameObject.Find("GameScene UI");
		Transform ui = stage.ui.transform;
		stage.centerAnchor = ui.Find("CenterAnchor").gameObject;
		stage.lowerLeftAnchor = ui.Find("LowerLeftAnchor").gameObject;
		stage.jumpButton = ui.Find("LowerLeftAnchor/JumpButton").gameObject;
		stage.parryButton = ui.Find("LowerLeftAnchor/ParryButton").gameObject;
		stage.specialButton = ui.Find("LowerLeftAnchor/SpecialButton").gameObject;
		stage.pauseButton = ui.Find("UpperLeftAnchor/PauseButton").gameObject;
		stage.pauseMenu = ui.Find("PauseMenu").gameObject;
		stage.stageClearPanel = ui.Find("StageClearPanel").gameObject;
		stage.platforms = GameObject.Find("PlatformsAndBackground");
		stage.koPanel = stage.game.KOPanel;
	}

	// Host.LevelBuilder: the levels a stage test goes through.
	static void Build(string level)
	{
		if (level.StartsWith("GameScene "))
			BuildStage(int.Parse(level.Substring("GameScene ".Length)));
		else if (level == "levelLoader")
			BuildLevelLoader();
		else if (OtherLevel != null)
			OtherLevel(level);
	}

	static void BuildStage(int level)
	{
		RegisterPrefabs();

		var manager = new GameObject("GameSceneManager");
		var game = manager.AddComponent<GameSceneController>();
		game.currentLevel = level;

		var dialogManager = new GameObject("DialogManager");
		dialogManager.AddComponent<gameScript>();
		dialogManager.AddComponent<gameDialogController>();

		var effects = new GameObject("EffectsManager");
		effects.AddComponent<AudioSource>();
		Art(effects.AddComponent<EffectsManagerControl>());

		new GameObject("Input").AddComponent<InputControl>();

		var mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = Start + new Vector3(0, 0, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<PlayerCameraControl>();

		var uiCamera = new GameObject("UICamera").AddComponent<Camera>();
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = 1;

		// The HUD (NGUI): buttons, bars, pause menu, dialog, panels.
		var ui = new GameObject("GameScene UI");
		Host.Child(ui, "CenterAnchor");
		var lowerLeft = Host.Child(ui, "LowerLeftAnchor");
		Button(lowerLeft, "JumpButton").AddComponent<jumpButtonControl>();
		Button(lowerLeft, "ParryButton").AddComponent<ParryButtonControl>();
		var special = Button(lowerLeft, "SpecialButton");
		special.AddComponent<specialButtonControl>();
		var meter = Host.Child(special, "SpecialMeter");
		meter.AddComponent<TweenColor>().enabled = false;
		meter.AddComponent<TweenScale>().enabled = false;
		Host.Child(meter, "SpecialOverlaySprite").AddComponent<UIFilledSprite>();

		var upperLeft = Host.Child(ui, "UpperLeftAnchor");
		var portrait = Host.Child(upperLeft, "PlayerPortrait");
		game.playerPortrait = portrait.AddComponent<UISprite>();
		portrait.AddComponent<TweenColor>().enabled = false;
		var healthBar = Host.Child(upperLeft, "PlayerHealthBar");
		game.playerHealthBar = healthBar.AddComponent<UIFilledSprite>();
		healthBar.AddComponent<TweenColor>().enabled = false;
		healthBar.AddComponent<TweenScale>().enabled = false;
		foreach (var item in new[] { "PartMagnet", "PartMultiplier", "LuckyCharm" })
			Host.Child(upperLeft, item).AddComponent<UISprite>();
		var pause = Button(upperLeft, "PauseButton");
		pause.AddComponent<PauseButtonControl>();
		Host.Child(pause, "Sprite").AddComponent<UISprite>();

		var bossPanel = Host.Child(ui, "BossHealthPanel");
		game.bossHealthBar = Host.Child(bossPanel, "BossHealthBar").AddComponent<UISprite>();

		Host.Child(ui, "PauseMenu");
		Host.Child(ui, "Target Reticule").AddComponent<UISprite>();
		Host.Child(ui, "BlackTranSprite").AddComponent<UISprite>();
		game.stageClearPanel = Host.Child(ui, "StageClearPanel");
		DialogGui(ui);

		game.levelLoadedPanel = TransitionPanel("LevelLoadedPanel");
		game.bossStartPanel = TransitionPanel("BossStartPanel");
		var ko = Host.Prefab("KOPanel");
		ko.AddComponent<UIPanel>();
		ko.AddComponent<KOScreenControl>();
		Host.Child(ko, "AnchorRight").AddComponent<UIAnchor>();
		Host.Child(ko, "BGSprite").AddComponent<UISprite>();
		game.KOPanel = ko.transform;

		// The level: its scrolling background and the holder of its platforms and enemies, whose spawner places them.
		Spawner(level);
		Background(level);

		if (extra != null)
		{
			var stage = new Stage { level = level, game = game };
			Find(stage);
			extra(stage);
		}
	}

	// An NGUI button: UIButton with its collider, and the tweens a HUD button has.
	static GameObject Button(GameObject parent, string name)
	{
		var button = Host.Child(parent, name);
		button.AddComponent<BoxCollider>();
		button.AddComponent<UIButton>();
		button.AddComponent<TweenColor>().enabled = false;
		button.AddComponent<TweenScale>().enabled = false;
		return button;
	}

	// TransitionScreenControl's panel: its sprite first, then the border and the three labels SetText fills.
	static Transform TransitionPanel(string name)
	{
		var panel = Host.Prefab(name);
		panel.AddComponent<UIPanel>();
		panel.AddComponent<TransitionScreenControl>();
		Host.Child(panel, "Content").AddComponent<UISprite>();
		Host.Child(panel, "Border").AddComponent<UISprite>();
		foreach (var label in new[] { "LabelTop", "LabelMiddle", "LabelBottom" })
			Host.Child(panel, label).AddComponent<UILabel>();
		return panel.transform;
	}

	// "Dialog GUI" (gameDialogController, dialogCharacterSwap) and its "ContinueBtn".
	static void DialogGui(GameObject ui)
	{
		var gui = Host.Child(ui, "Dialog GUI");
		gui.AddComponent<AudioSource>();
		var swap = gui.AddComponent<dialogCharacterSwap>();
		Art(swap);
		foreach (var field in typeof(dialogCharacterSwap).GetFields())
			if (field.FieldType == typeof(tk2dSpriteCollectionData)) field.SetValue(swap, new tk2dSpriteCollectionData { name = field.Name });
		Host.Child(Host.Child(gui, "Left"), "LCharacter").AddComponent<tk2dSprite>();
		Host.Child(Host.Child(gui, "Right"), "RCharacter").AddComponent<tk2dSprite>();
		Host.Child(gui, "CharacterName").AddComponent<UILabel>();
		Host.Child(gui, "label").AddComponent<UILabel>().font = Host.Prefab("DialogFont").AddComponent<UIFont>();
		Host.Child(gui, "ContinueBtn").AddComponent<BoxCollider>();
	}

	/// <summary>How long each platform section of a stage is; the first one is in the scene, from x 0.</summary>
	public const float PlatformLength = 10f;

	// "PlatformsAndBackground" with its PlatformSpawnerControl: one plain section ("Platform"), and on levels 1 to 3,
	// which have water, the underwater entrance section (its dialog trigger at its start, the enter trigger halfway).
	static void Spawner(int level)
	{
		var spawner = new GameObject("PlatformsAndBackground").AddComponent<PlatformSpawnerControl>();
		spawner.platformLength = PlatformLength;
		spawner.platforms = new[] { Host.Prefab("Platform").AddComponent<BoxCollider>().transform };
		if (level == 4) return;
		var entrance = Host.Prefab("UnderwaterEntrance");
		Host.Child(entrance, "Platform").AddComponent<BoxCollider>();
		var dialog = Host.Child(entrance, "UnderwaterDialogTrigger");
		dialog.AddComponent<BoxCollider>().isTrigger = true;
		dialog.AddComponent<UnderwaterDialogTriggerControl>();
		var enter = Host.Child(entrance, "UnderwaterEnterTrigger");
		enter.transform.localPosition = new Vector3(PlatformLength / 2, 0, 0);
		enter.AddComponent<BoxCollider>().isTrigger = true;
		enter.AddComponent<UnderwaterEnterTrigger>();
		spawner.underwaterEntrance = entrance.transform;
	}

	// backgroundControl with its tiles, and the holders it scrolls.
	static void Background(int level)
	{
		var background = new GameObject("Background");
		var control = background.AddComponent<backgroundControl>();
		control.stage = level;
		var building = Host.Prefab("BuildingTile");
		building.AddComponent<foregroundBuildingControl>();
		for (int i = 0; i < 3; i++) Host.Child(building, "Ad" + i).AddComponent<tk2dSprite>();
		control.buildingTile = building.transform;
		control.midTile = Tile("MidTile");
		control.skyTile = Tile("SkyTile");
		Host.Child(background, "ForegroundBuildings");
		Host.Child(background, "MidBuildings");
		Host.Child(background, "Sky");
	}

	static Transform Tile(string name)
	{
		var tile = Host.Prefab(name);
		tile.AddComponent<tk2dSprite>();
		return tile.transform;
	}

	// The "levelLoader" scene: it swaps in the target level's assets (every bundle is in the cache) and loads it.
	static void BuildLevelLoader()
	{
		GameTest.CacheBundles();
		GameTest.BlankAtlases();
		GameTest.Switcher();
		new GameObject("LevelLoader").AddComponent<LevelLoaderControl>();
	}

	// ---- prefabs ----

	static void RegisterPrefabs()
	{
		if (Host.resources.ContainsKey(Holders[0])) return;
		for (int i = 0; i < Holders.Length; i++) Host.resources[Holders[i]] = PlayerHolder(Holders[i]);

		var effects = PoolManager.Pools["Effects"];
		var parts = Host.Prefab("BinjaParts");
		parts.AddComponent<BinjaPartsExplode>();
		effects.AddPrefab(parts.transform);
		effects.AddPrefab(PowerUpPrefab().transform);

		var bodies = PoolManager.Pools["BinjaBodies"];
		foreach (var color in new[] { "Blue", "Red", "Green", "Camo", "Orange" })
			bodies.AddPrefab(BinjaBody(color).transform);
		var bomber = Bones(Host.Prefab("AttackBomberBody"), "Full Body", "Head");
		bomber.AddComponent<AttackBomberBodyControl>();
		bodies.AddPrefab(bomber.transform);
		bodies.AddPrefab(Flyer("BinjaFlyer").transform);
		bodies.AddPrefab(Flyer("MiniZuluFlyer").transform);
		bodies.AddPrefab(Bones(Host.Prefab("LotterymanBody"), "Head").transform);
	}

	// The player holder (PlayerControl): tagged Player, with the Hip/Leg/Foot and Shoulder/Arm/Forearm/Fist limbs,
	// its cameras, the "ParryPusher" sphere, the landing pad and the front collider; body and legs are prefabs
	// that PlayerControl.Start clones for the chosen character.
	static GameObject PlayerHolder(string name)
	{
		var holder = Host.Prefab(name);
		holder.tag = "Player";
		holder.transform.position = Start;
		holder.AddComponent<Rigidbody>();
		holder.AddComponent<BoxCollider>();
		holder.AddComponent<AudioSource>();
		var player = holder.AddComponent<PlayerControl>();
		Art(player);

		var hip = Host.Child(holder, "Hip");
		var leg = Host.Child(hip, "Leg");
		leg.AddComponent<tk2dClippedSprite>();
		leg.AddComponent<Renderer>();
		Limb(leg, "Foot");
		var shoulder = Host.Child(holder, "Shoulder");
		var arm = Host.Child(shoulder, "Arm");
		var forearm = Host.Child(arm, "Forearm");
		forearm.AddComponent<tk2dClippedSprite>();
		forearm.AddComponent<Renderer>();
		Limb(arm, "Fist");
		Host.Child(holder, "PlayerOnlyCamera").AddComponent<Camera>();
		Host.Child(holder, "Level Camera").AddComponent<Camera>();
		var pusher = Host.Child(holder, "ParryPusher");
		var sphere = pusher.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 0.01f;
		pusher.AddComponent<ParryPusherTrigger>();
		var pad = Host.Child(holder, "LandingPad");
		pad.AddComponent<BoxCollider>().isTrigger = true;
		pad.AddComponent<LandingPadEventControl>();
		var front = Host.Child(holder, "FrontCollider");
		front.AddComponent<BoxCollider>().isTrigger = true;
		front.AddComponent<FrontColliderControl>();

		string character = name.Substring(0, name.Length - "PlayerHolder".Length);
		var body = Animated(character + "Body", "Torso").transform;
		var legs = Animated(character + "Legs").transform;
		player.bravomanBody = player.bravemanBody = player.antibravomanBody = player.bravowomanBody = player.alphamanBody =
			player.wayaHimeBody = player.bravomasterBody = body;
		player.bravomanLegs = player.bravemanLegs = player.antibravomanLegs = player.wayaHimeLegs = player.bravomasterLegs = legs;
		player.bravowomanFist = Limb(Animated("BravowomanFist"), null).transform;
		player.bravowomanFoot = Limb(Animated("BravowomanFoot"), null).transform;
		player.alphamanLimb = Animated("AlphamanLimb").transform;
		player.bravomasterProjectile = Animated("BravomasterProjectile").transform;
		player.bravomasterSpecialProjectile = Animated("BravomasterSpecialProjectile").transform;
		return holder;
	}

	// A fist or foot: BravomanLimbControl and the trigger that touches enemies. name null: on parent itself.
	static GameObject Limb(GameObject parent, string name)
	{
		var limb = name == null ? parent : Host.Child(parent, name);
		limb.AddComponent<Renderer>();
		limb.AddComponent<SphereCollider>().isTrigger = true;
		limb.AddComponent<BravomanLimbControl>();
		return limb;
	}

	// A SmoothMoves animated prefab with its bones as children.
	static GameObject Animated(string name, params string[] bones)
	{
		return Bones(Host.Prefab(name), bones);
	}

	static GameObject Bones(GameObject go, params string[] bones)
	{
		go.AddComponent<Renderer>();
		go.AddComponent<SmoothMoves.BoneAnimation>();
		foreach (var bone in bones) Host.Child(go, bone);
		return go;
	}

	// A binja body of the "BinjaBodies" pool ("BinjaBody<Color>NoClips") with the bones BinjaControl moves.
	static GameObject BinjaBody(string color)
	{
		var body = Bones(Host.Prefab("BinjaBody" + color + "NoClips"), "Full Body", "Arm Front", "Arm Back", "Leg Front", "Leg Back",
			"Throw Weapon 1", "Throw Weapon 2", "Head");
		var control = body.AddComponent<binjaBodyControl>();
		control.binjaColor = color;
		control.boneAnimation = Animated("BinjaClips" + color).transform;
		return body;
	}

	// A flyer of the "BinjaBodies" pool (BinjaFlyerControl) with its "Root/Head/Head_Sprite" bone.
	static GameObject Flyer(string name)
	{
		var flyer = Animated(name);
		Host.Child(Host.Child(Host.Child(flyer, "Root"), "Head"), "Head_Sprite");
		flyer.AddComponent<Rigidbody>();
		flyer.AddComponent<SphereCollider>().isTrigger = true;
		flyer.AddComponent<BinjaFlyerControl>();
		return flyer;
	}

	// The lotteryman's pickup of the "Effects" pool.
	static GameObject PowerUpPrefab()
	{
		var powerUp = Host.Prefab("PowerUp");
		powerUp.AddComponent<Rigidbody>();
		powerUp.AddComponent<SphereCollider>();
		powerUp.AddComponent<tk2dSprite>();
		powerUp.AddComponent<PowerUpControl>();
		return powerUp;
	}

	// ---- level objects a test places ----

	/// <summary>
	/// A binja ("BinjaHolder", BinjaControl) standing at position under "PlatformsAndBackground", as a level's
	/// platform holds one; forceType 0 lets the game roll its type. Its children: "BehaviorTrigger Collider",
	/// "Approach Collider" (BinjaApproachColliderControl), "TopCollider"/"BottomCollider" (BinjaCollisionController), "BodyCollider", "LandingPad".
	/// Start its behaviours as the player's approach does: binja.transform.Find("BehaviorTrigger Collider")
	/// .SendMessage("OnTriggerEnter", stage.playerCollider).
	/// </summary>
	public static BinjaControl Binja(Vector3 position, BinjaTypes forceType = 0)
	{
		BinjaControl binja = null;
		Host.Build(() => binja = MakeBinja(position, forceType));
		return binja;
	}

	static BinjaControl MakeBinja(Vector3 position, BinjaTypes forceType)
	{
		var holder = Host.Child(GameObject.Find("PlatformsAndBackground"), "BinjaHolder");
		holder.tag = "BinjaHolder";
		holder.layer = 9;
		holder.transform.position = position;
		holder.AddComponent<Rigidbody>();
		holder.AddComponent<BoxCollider>();
		holder.AddComponent<AudioSource>();
		var trigger = Host.Child(holder, "BehaviorTrigger Collider");
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		trigger.AddComponent<BinjaBehaviorTriggerControl>();
		var approach = Host.Child(holder, "Approach Collider");
		approach.AddComponent<BoxCollider>().isTrigger = true;
		approach.AddComponent<BinjaApproachColliderControl>();
		foreach (var part in new[] { BodyPart.Top, BodyPart.Bottom })
		{
			var hit = Host.Child(holder, part + "Collider");
			hit.AddComponent<BoxCollider>().isTrigger = true;
			hit.AddComponent<BinjaCollisionController>().bodyPart = part;
		}
		var body = Host.Child(holder, "BodyCollider");
		body.AddComponent<BoxCollider>().isTrigger = true;
		body.AddComponent<BinjaBodyColliderControl>();
		var pad = Host.Child(holder, "LandingPad");
		pad.AddComponent<BoxCollider>().isTrigger = true;
		pad.AddComponent<BinjaLandingPadColliderControl>();

		var bar = Host.Prefab("BinjaLifeBar");
		Host.Child(bar, "LifeFG").AddComponent<UISprite>();
		var binja = holder.AddComponent<BinjaControl>();
		binja.healthBarPrefab = bar.transform;
		binja.explosionPrefab = PoolManager.Pools["Effects"].prefabs["BinjaParts"];
		binja.forceType = (int)forceType;
		return binja;
	}

	/// <summary>
	/// A lotteryman ("Lotteryman", LotterymanControl) at position under "PlatformsAndBackground", with its
	/// "BehaviorTrigger" (LotterymanBehaviorTriggerControl) and "ApproachCollider" (LotterymanApproachColliderController).
	/// </summary>
	public static LotterymanControl Lotteryman(Vector3 position)
	{
		LotterymanControl lotteryman = null;
		Host.Build(() => lotteryman = MakeLotteryman(position));
		return lotteryman;
	}

	static LotterymanControl MakeLotteryman(Vector3 position)
	{
		var man = Host.Child(GameObject.Find("PlatformsAndBackground"), "Lotteryman");
		man.transform.position = position;
		var trigger = Host.Child(man, "BehaviorTrigger");
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		trigger.AddComponent<LotterymanBehaviorTriggerControl>();
		var approach = Host.Child(man, "ApproachCollider");
		approach.AddComponent<BoxCollider>().isTrigger = true;
		approach.AddComponent<LotterymanApproachColliderController>();
		return man.AddComponent<LotterymanControl>();
	}

	/// <summary>A platform collider ("Platform...") at position under "PlatformsAndBackground", as landing pads meet it.</summary>
	public static Collider Platform(Vector3 position)
	{
		var platform = Host.Child(GameObject.Find("PlatformsAndBackground"), "Platform");
		platform.transform.position = position;
		return platform.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// The sounds a component's inspector holds: every public AudioClip field and every List of AudioClips (which
	/// Unity never leaves null) gets one blank clip.
	/// </summary>
	public static void Art(Component component)
	{
		foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(AudioClip) && field.GetValue(component) == null)
				field.SetValue(component, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(List<AudioClip>))
			{
				var clips = (List<AudioClip>)field.GetValue(component) ?? new List<AudioClip>();
				if (clips.Count == 0) clips.Add(new AudioClip { name = field.Name });
				field.SetValue(component, clips);
			}
		}
	}
}
