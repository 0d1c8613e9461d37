/*
 * Builds the two submarine scenes out of plain objects and prefabs, then drives them frame by
 * frame in xunit tests of firing, lane moves, boost, swimmers, parts, rocks and the Water Bomber
 * boss. Submarine.Build creates the cameras, GUI, input, effects pool and player, adds the game
 * control, and only then hands it to a level callback. UnderwaterTests uses that callback to add
 * the Underwater scene's own prefabs. The stage comes from PlayerPrefs "CurrentLevel", which has
 * to be set before Underwater runs. Each test then taps, collides or touches objects, asserts on
 * live objects, health, boss health or the loaded level, and ends by requiring Host.errors to be
 * empty.
 */
using System;
using System.IO;
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;
using static Submarine;

// The engine's part of the two submarine scenes, "Underwater" and "SpaceScene" (the Space scene was cloned from the
// Underwater one and both run on SpaceGameControl's code): cameras, the HUD, the banner and KO panel prefabs, the
// submarine in its lane wrapper under "GameSceneManager", the input, and the effects pool.
static class Submarine
{
	/// <summary>
	/// The test `parent ?` uses UnityEngine.Object's bool conversion, so a destroyed parent counts
	/// as none and yields a root object.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null) { return parent ? Host.Child(parent, name) : new GameObject(name); }

	/// <summary>
	/// Returns the added component, not the GameObject; its name is still reachable through
	/// GameObject.Find.
	/// </summary>
	public static T Obj<T>(string name, GameObject parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

	public static T Prefab<T>(string name) where T : Component { return Host.Prefab(name).AddComponent<T>(); }

	/// <summary>
	/// A sphere collider marked isTrigger, for objects that Touch reaches through OnTriggerEnter.
	/// </summary>
	public static void Trigger(GameObject go) { go.AddComponent<SphereCollider>().isTrigger = true; }

	public static T Build<T, TPlayer>(Action<T> level) where T : SpaceGameControl where TPlayer : SpacePlayerControl
	{
		// Set before any object is built, so code that reads the platform while the scene starts
		// sees Android.
		Application.platform = RuntimePlatform.Android;
		// Assigned inside the Host.Build callback; the method returns null unless Host.Build has
		// run that callback before returning.
		T control = null;
		Host.Build(() =>
		{
			var main = Obj<Camera>("Main Camera");
			main.tag = "MainCamera";
			main.orthographic = true;
			main.orthographicSize = 120;
			main.transform.position = new Vector3(0, 0, -50);
			Obj<Camera>("UICamera");
			Obj<Camera>("BackgroundOverlayCamera");

			// Later lines and helpers look these children up by name (PlayerPortrait,
			// PlayerHealthBar), so the names must stay exactly as written.
			var gui = Obj("GUI");
			Obj<UISprite>("PlayerPortrait", gui).gameObject.AddComponent<TweenColor>();
			Obj<UIFilledSprite>("PlayerHealthBar", gui).gameObject.AddComponent<TweenColor>();
			Obj<UIFilledSprite>("TorpedoGauge1Overlay", gui);
			Obj<UIFilledSprite>("TorpedoGauge2Overlay", gui);
			foreach (var item in new[] { "PartMagnet", "PartMultiplier", "LuckyCharm" }) Obj<UISprite>(item, gui);
			Obj("PauseMenu", gui);
			var bossPanel = Obj("BossHealthPanel", gui);
			Obj<UISprite>("Target Reticule", gui);
			var left = Obj("LeftAnchor", gui);
			// Each button is named from its enum value plus "Button", for example UpButton, which
			// the movement test finds with GameObject.Find.
			foreach (var type in new[] { UnderwaterInputButtonType.Up, UnderwaterInputButtonType.Down, UnderwaterInputButtonType.Boost })
			{
				var button = Obj<UISprite>(type + "Button", left).gameObject;
				button.AddComponent<UIButton>();
				button.AddComponent<UIButtonScale>();
				button.AddComponent<BoxCollider>();
				button.AddComponent<UnderwaterInputButton>().buttonType = type;
			}
			// Found again by name when control.inputControl is wired.
			Obj<UnderWaterInputControl>("Input");
			Obj("ZuluPosHolder");

			var effects = Obj<UnderwaterEffectsController>("EffectsPool");
			effects.gameObject.AddComponent<AudioSource>();
			var explosion = Prefab<BoneAnimation>("UW Explosion");
			explosion.gameObject.AddComponent<UnderwaterExplosionControl>();
			effects.explosionBoneAnimationTransform = explosion.transform;
			var collected = Prefab<tk2dSprite>("UnderwaterPartCollected");
			collected.gameObject.AddComponent<tk2dSpriteAnimator>();
			// The collected-part prefab is registered in the pool keyed "EffectsPool", which
			// matches the effects object's name.
			PoolManager.Pools["EffectsPool"].AddPrefab(collected.transform);

			var manager = Obj("GameSceneManager");
			// The player sits inside PlayerWrapper; the movement test reads the wrapper's local y
			// as the lane position.
			var player = Obj<TPlayer>("Player", Obj("PlayerWrapper", manager));
			player.tag = "Player";
			player.gameObject.AddComponent<Rigidbody>();
			player.gameObject.AddComponent<BoxCollider>();
			player.gameObject.AddComponent<AudioSource>();
			player.bravoMaster = Prefab<BoneAnimation>("Submarine").transform;
			player.torpedoTransform = Torpedo("Missile");

			// The control is added only after the GUI, input and player exist, so the Find calls
			// below can resolve their targets.
			control = (T)manager.AddComponent(typeof(T));
			control.playerPortrait = GameObject.Find("PlayerPortrait").GetComponent<UISprite>();
			control.playerHealthBar = GameObject.Find("PlayerHealthBar").GetComponent<UIFilledSprite>();
			// Unlike the other bars, this one is created here under BossHealthPanel rather than
			// looked up.
			control.bossHealthBar = Obj<UIFilledSprite>("BossHealthBar", bossPanel);
			control.inputControl = GameObject.Find("Input");
			// Label() looks for "TransitionPanel(Clone)", so it expects the banner to be
			// instantiated from this prefab with these three labels.
			var banner = Prefab<UIPanel>("TransitionPanel");
			banner.gameObject.AddComponent<TransitionScreenControl>();
			Obj<UISprite>("Content", banner.gameObject);
			foreach (var label in new[] { "LabelTop", "LabelMiddle", "LabelBottom" }) Obj<UILabel>(label, banner.gameObject);
			control.transitionPanel = banner.transform;
			var ko = Prefab<KOScreenControl>("KOPanel");
			Obj<UIAnchor>("AnchorRight", ko.gameObject);
			control.KOPanel = ko.transform;
			// Runs last, so the scene-specific setup can fill more fields of the fully wired
			// control.
			level(control);
		});
		return control;
	}

	/// <summary>
	/// Shared by the player's missile and the swimmer's enemy torpedo; each gets a bone animation,
	/// body, collider and audio source.
	/// </summary>
	public static Transform Torpedo(string name)
	{
		var torpedo = Prefab<TorpedoControl>(name);
		torpedo.DefaultAnimation = "Torpedo";
		torpedo.timeToTravel = 2;
		torpedo.gameObject.AddComponent<BoneAnimation>();
		torpedo.gameObject.AddComponent<Rigidbody>();
		torpedo.gameObject.AddComponent<BoxCollider>();
		torpedo.gameObject.AddComponent<AudioSource>();
		return torpedo.transform;
	}

	/// <summary>
	/// FindObjectsOfType returns only active objects, so pooled and deactivated ones drop out of
	/// the count.
	/// </summary>
	public static T[] Live<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

	public static Transform Player() { return GameObject.Find("Player").transform; }

	// The engine's part of the player's motion (there is no physics solver): a frame moves it by its velocity.
	public static void Drift()
	{
		var player = Player();
		// Example: a velocity x of −10 over a frame of 1/30 s moves the player by −1/3 unit.
		player.localPosition += player.GetComponent<Rigidbody>().velocity * Time.deltaTime;
	}

	/// <summary>
	/// Health is read from the bar's fill, a fraction from 0 to 1, not from the player.
	/// </summary>
	public static float Health() { return GameObject.Find("PlayerHealthBar").GetComponent<UIFilledSprite>().fillAmount; }

	public static string Label(string name) { return GameObject.Find("TransitionPanel(Clone)").transform.Find(name).GetComponent<UILabel>().text; }

	// A tap on the right (or left) half of the screen, held for one frame; then frames until the launcher is ready again.
	public static void Tap(bool right)
	{
		// x is three quarters of the screen width for the right half and one quarter for the left;
		// y is fixed at 300.
		Input.SetTouches(new Touch { position = new Vector2(right ? Screen.width * 0.75f : Screen.width * 0.25f, 300), phase = TouchPhase.Began });
		Host.Frame();
		// Clearing the touches makes the tap last exactly one frame.
		Input.SetTouches();
		// These three frames let the launcher recover, so back-to-back Fire calls each produce a
		// torpedo.
		Host.Frames(3);
	}

	// The engine's part of a collision: each side gets OnCollisionEnter about the other.
	public static void Collide(Component a, Component b)
	{
		var ca = a.collider;
		var cb = b.collider;
		// Each side receives a Collision naming the other collider, with the contact's this/other
		// colliders swapped to match. DontRequireReceiver keeps objects without a handler silent.
		a.gameObject.SendMessage("OnCollisionEnter", new Collision(cb, new ContactPoint { thisCollider = ca, otherCollider = cb }), SendMessageOptions.DontRequireReceiver);
		b.gameObject.SendMessage("OnCollisionEnter", new Collision(ca, new ContactPoint { thisCollider = cb, otherCollider = ca }), SendMessageOptions.DontRequireReceiver);
	}

	// The engine's part of a trigger contact: each side gets OnTriggerEnter with the other's collider.
	public static void Touch(Component a, Component b)
	{
		var ca = a.collider;
		var cb = b.collider;
		// Unlike Collide, the trigger message carries the bare collider rather than a Collision.
		a.gameObject.SendMessage("OnTriggerEnter", cb, SendMessageOptions.DontRequireReceiver);
		b.gameObject.SendMessage("OnTriggerEnter", ca, SendMessageOptions.DontRequireReceiver);
	}
}

// J24: the underwater levels ("Underwater", UnderwaterGameControl on SpaceGameControl) with the Water Bomber.
public class UnderwaterTests : GameTest
{
	/// <summary>
	/// These are created as bones of the bomber body; the armour theory checks that "Head H Armor"
	/// or "Chest Armor 2" becomes hidden.
	/// </summary>
	static readonly string[] ArmourBones = { "Head H Armor", "Head L Armor", "Chest Armor 1", "Chest Armor 2", "L Shoulder Armor", "R Shoulder Armor", "L Arm Armor", "R Arm Armor" };

	// The Underwater scene's own objects: swimmers of one kind (SpaceGameControl spawns its first prefab every 3 s),
	// their part bursts and the stage's part prefab, rocks, the scrolling ground, and the Water Bomber (the boss prefab)
	// with its hit areas, body skeleton, armour part and laser.
	static UnderwaterGameControl UnderwaterScene(int stage, SwimmerBinjaType swimmer = SwimmerBinjaType.Default)
	{
		// Stored where Underwater reads it, so both the build and the part resource key use this
		// stage.
		PlayerPrefs.SetInt("CurrentLevel", stage);
		return Underwater(swimmer);
	}

	static UnderwaterGameControl Underwater(SwimmerBinjaType swimmer = SwimmerBinjaType.Default)
	{
		// Read at call time, so the stage test's call through OtherLevel uses whatever
		// CurrentLevel already holds.
		int stage = PlayerPrefs.GetInt("CurrentLevel");
		return Build<UnderwaterGameControl, UnderwaterPlayerControl>(control =>
		{
			var binja = Prefab<UnderwaterBinjaControl>("SwimmerBinja");
			binja.swimmerBinjaType = swimmer;
			binja.gameObject.AddComponent<BoneAnimation>();
			binja.gameObject.AddComponent<Rigidbody>();
			binja.gameObject.AddComponent<BoxCollider>();
			binja.gameObject.AddComponent<Renderer>();
			binja.gameObject.AddComponent<AudioSource>();
			// Top and Bottom are empty children added to the swimmer prefab.
			Host.Child(binja.gameObject, "Top");
			Host.Child(binja.gameObject, "Bottom");
			binja.enemyTorpedoPrefab = Torpedo("EnemyTorpedo");
			// The swimmer prefab goes in spaceMineTransform, the prefab SpaceGameControl spawns.
			control.spaceMineTransform = binja.transform;

			// The part burst is registered in the "UnderwaterObjects" pool.
			PoolManager.Pools["UnderwaterObjects"].AddPrefab(Prefab<UnderwaterBinjaPartsExplode>("BinjaPartGroup").transform);
			var part = Prefab<UnderwaterBinjaPartControl>("UnderwaterBinjaPart");
			part.gameObject.AddComponent<tk2dSprite>();
			part.gameObject.AddComponent<Rigidbody>();
			Trigger(part.gameObject);
			// The resource key carries the stage number; for stage 3 it is
			// "UnderwaterBinjaPartStage3".
			Host.resources["UnderwaterBinjaPartStage" + stage] = part.gameObject;

			var rock = Prefab<UnderwaterRockControl>("UnderwaterRock");
			rock.gameObject.AddComponent<tk2dSprite>();
			rock.gameObject.AddComponent<Renderer>();
			Trigger(rock.gameObject);
			control.rockTransform = rock.transform;

			var ground = Obj<groundController>("Ground");
			// The movement test measures the scroll speed from Ripple1's local y.
			ground.rippleTiles = new[] { Obj("Ripple1"), Obj("Ripple2") }.Select(t => t.transform).ToList();
			ground.lightGroundTiles = new[] { Obj("Light1"), Obj("Light2") }.Select(t => t.transform).ToList();
			ground.darkGroundTiles = new[] { Obj("Dark1"), Obj("Dark2") }.Select(t => t.transform).ToList();

			var bomber = Prefab<WaterBombControl>("WaterBomber");
			bomber.gameObject.AddComponent<AudioSource>();
			foreach (var area in new[] { "TopArea", "BottomArea" })
				Obj<BoxCollider>(area, bomber.gameObject).gameObject.AddComponent<WaterBomberCollisionControl>();
			var body = Prefab<BoneAnimation>("WaterBomberBody");
			body.gameObject.AddComponent<Renderer>();
			// FX and FX2 are added alongside the eight armour bones.
			foreach (var bone in ArmourBones.Concat(new[] { "FX", "FX2" })) Host.Child(body.gameObject, bone);
			bomber.WaterBombTemplate = body.transform;
			var armour = Prefab<SmoothMoves.Sprite>("WaterBomberPart");
			// The two GUIDs are the values the armour test expects the part sprite to show after
			// the armour hits.
			armour.atlas = new TextureAtlas { textureNames = new[] { "WB_Head_HArmor", "WB_Chest_HArmor" }, textureGUIDs = new[] { "guid-head-h", "guid-chest-h" } };
			bomber.WaterBomberPartTemplate = armour.transform;
			bomber.WaterBomberLaser = Prefab<Renderer>("WaterBomberLaser").transform;
			control.zuluTransform = bomber.transform;
		});
	}

	// A click or tap anywhere, held for one frame.
	static void Click()
	{
		// Pressed at the origin for one frame, then released.
		Input.SetMouse(true, Vector3.zero);
		Host.Frame();
		Input.SetMouse(false, Vector3.zero);
	}

	/// <summary>
	/// Raises the "clip end" user trigger on the component's BoneAnimation.
	/// </summary>
	static void EndClip(Component animated) { animated.GetComponent<BoneAnimation>().RaiseUserTrigger("clip end"); }

	static TorpedoControl Fire()
	{
		var before = Live<TorpedoControl>();
		Tap(true);
		// Except compares by reference against the snapshot; Single throws unless the tap created
		// exactly one new torpedo.
		return Live<TorpedoControl>().Except(before).Single();
	}

	static UnderwaterBinjaControl RunToSwimmer()
	{
		// Runs up to 10 × 30 frames and fails the test if no swimmer appears.
		Assert.True(Host.RunUntil(() => Live<UnderwaterBinjaControl>().Length > 0, 10 * 30));
		return Live<UnderwaterBinjaControl>()[0];
	}

	static void Kill(UnderwaterBinjaControl swimmer, int hits)
	{
		for (int i = 0; i < hits; i++) Collide(Fire(), swimmer);
		// Mine swimmers also need their clip ended before the kill completes.
		if (swimmer.swimmerBinjaType == SwimmerBinjaType.Mine) EndClip(swimmer);
	}

	static WaterBombControl RunToWaterBomber()
	{
		Assert.True(Host.RunUntil(() => Live<WaterBombControl>().Length > 0, 70 * 30));
		// Two more frames run before the bomber is returned.
		Host.Frames(2);
		return Live<WaterBombControl>()[0];
	}

	[Fact]
	public void TapOnTheRightHalfFiresAndTheButtonsMoveAndBoostTheSubmarine()
	{
		UnderwaterScene(1);
		// Runs 4.1 s before the first tap.
		Host.RunSeconds(4.1f);
		Tap(false);
		// A left-half tap fires nothing.
		Assert.Empty(Live<TorpedoControl>());
		var torpedo = Fire();
		Assert.Equal(TorpedoType.Player, torpedo.torpedoType);
		Assert.Equal("GameSceneManager", torpedo.transform.parent.name);

		var player = Player().GetComponent<UnderwaterPlayerControl>();
		var wrapper = player.transform.parent;
		Host.Press(GameObject.Find("UpButton"), true);
		Host.RunSeconds(0.3f);
		// Each button press shifts the wrapper by one 3-unit lane: Up gives 3, and two Downs from
		// there give 3 − 3 − 3 = −3.
		Assert.Equal(3f, wrapper.localPosition.y, 3);
		Host.Press(GameObject.Find("DownButton"), true);
		Host.RunSeconds(0.3f);
		Host.Press(GameObject.Find("DownButton"), true);
		Host.RunSeconds(0.3f);
		Assert.Equal(-3f, wrapper.localPosition.y, 3);

		var ripple = GameObject.Find("Ripple1").transform;
		float y = ripple.localPosition.y;
		Host.Frame();
		// Cruise speed is measured as how far the ripple tile drops in one frame.
		float cruise = y - ripple.localPosition.y;
		Assert.Equal(-10f, player.rigidbody.velocity.x);
		// The submarine's current clip is ended before boost is pressed.
		EndClip(player.bravoMaster);
		Host.Press(GameObject.Find("BoostButton"), true);
		Host.RunSeconds(0.2f);
		Assert.True(player.isBoosting);
		y = ripple.localPosition.y;
		Host.Frame();
		// Boosting scrolls the ground 1.8 times faster, which matches the velocity going from −10
		// to −18 (1.8 × −10).
		Assert.Equal(1.8f * cruise, y - ripple.localPosition.y, 4);
		Assert.Equal(-18f, player.rigidbody.velocity.x);
		Host.RunSeconds(1f);
		// One second later the boost has ended.
		Assert.False(player.isBoosting);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(SwimmerBinjaType.Default, 2)]
	[InlineData(SwimmerBinjaType.Torpedo, 1)]
	[InlineData(SwimmerBinjaType.Mine, 3)]
	[InlineData(SwimmerBinjaType.Cannon, 2)]
	public void SwimmerTakesItsKindsNumberOfTorpedoes(SwimmerBinjaType kind, int hits)
	{
		UnderwaterScene(1, kind);
		var swimmer = RunToSwimmer();
		// hits − 1 torpedoes must leave the swimmer alive; for a Mine that is 2 of 3.
		for (int i = 1; i < hits; i++) Collide(Fire(), swimmer);
		Host.Frame();
		Assert.True(swimmer.gameObject.activeSelf && swimmer.collider.enabled);
		Assert.Empty(Live<UnderwaterBinjaPartControl>());
		Kill(swimmer, 1);
		Assert.False(swimmer.gameObject.activeSelf);
		// The final hit deactivates the swimmer and releases 5 parts.
		Assert.Equal(5, Live<UnderwaterBinjaPartControl>().Length);
		Assert.Empty(Host.errors);
	}

	// A cannon swimmer left 30 units behind goes back to the pool with its cannon stopped: sent out again, it fires
	// first 5 s after it is spawned.
	[Fact]
	public void ACannonSwimmerLeftBehindComesBackWithoutItsOldCannonTimer()
	{
		UnderwaterScene(1, SwimmerBinjaType.Cannon);
		var swimmer = RunToSwimmer();
		// Drift runs every frame so the player moves on until the swimmer is deactivated, within
		// 30 s.
		Assert.True(Host.RunUntil(() => { Drift(); return !swimmer.gameObject.activeSelf; }, 30 * 30));
		Assert.True(Host.RunUntil(() => swimmer.gameObject.activeSelf, 10 * 30));
		// The swimmer must be back within 10 s, and then must not play "Cannon Fire" in the next 4
		// s.
		Assert.False(Host.RunUntil(() => swimmer.GetComponent<BoneAnimation>().playing.Contains("Cannon Fire"), 4 * 30));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PartMultiplierDoublesTheParts()
	{
		// With the multiplier set, one kill yields 10 parts instead of 5.
		PlayerPrefs.SetInt("PartMultiplier", 1);
		UnderwaterScene(2);
		Kill(RunToSwimmer(), 2);
		Assert.Equal(10, Live<UnderwaterBinjaPartControl>().Length);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void CollectingThreeArmsCountsThreeArms()
	{
		UnderwaterScene(3);
		Host.Frame();
		// The arm count is zeroed after the first frame, so only the three touches below count.
		SharedState.partCount[BinjaPartsType.Arm] = 0;
		Func<UnderwaterBinjaPartControl[]> arms = () => Live<UnderwaterBinjaPartControl>().Where(p => p.GetComponent<tk2dSprite>().spriteName == "THB_Arm").ToArray();
		while (arms().Length < 3) Kill(RunToSwimmer(), 2);
		// Touching each arm to the player must raise the count by one; the newest animator then
		// plays "PartCollected".
		foreach (var arm in arms().Take(3)) Touch(arm, Player());
		Assert.Equal(3, SharedState.partCount[BinjaPartsType.Arm]);
		Assert.Equal("PartCollected", Live<tk2dSpriteAnimator>().Last().currentClip.name);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TorpedoSplitsARockIntoHalfSizeRocks()
	{
		UnderwaterScene(1);
		Assert.True(Host.RunUntil(() => Live<UnderwaterRockControl>().Length > 0, 30 * 30));
		var rock = Live<UnderwaterRockControl>()[0];
		Touch(rock, Fire());
		Assert.False(rock.gameObject.activeSelf);
		// Half-size pieces are those with local scale x of 10; between 2 and 5 of them must
		// appear.
		int pieces = Live<UnderwaterRockControl>().Count(r => r.transform.localScale.x == 10);
		Assert.InRange(pieces, 2, 5);
		Assert.Empty(Host.errors);
	}

	// The submarine's health is 10; the health bar shows its fraction.
	[Fact]
	public void ARockThatHitsTheSubmarineBlowsUpAndHurtsItByItsDamage()
	{
		UnderwaterScene(1);
		Assert.True(Host.RunUntil(() => Live<UnderwaterRockControl>().Length > 0, 30 * 30));
		var rock = Live<UnderwaterRockControl>()[0];
		float damage = rock.GetDamage();
		Touch(rock, Player());
		Assert.False(rock.gameObject.activeSelf);
		// Example: a damage of 3 leaves the bar at 1 − 3/10 = 0.7.
		Assert.Equal(1 - damage / 10, Health(), 4);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void CannonSwimmerFiresTorpedoesThatHurtThePlayer()
	{
		UnderwaterScene(1, SwimmerBinjaType.Cannon);
		RunToSwimmer();
		Assert.True(Host.RunUntil(() => Live<TorpedoControl>().Any(t => t.torpedoType == TorpedoType.Enemy), 10 * 30));
		var torpedo = Live<TorpedoControl>().First(t => t.torpedoType == TorpedoType.Enemy);
		Host.Frames(3);
		Collide(torpedo, Player());
		// A fill between 0.85 and 0.9 means the torpedo took 1 to 1.5 of the 10 health.
		Assert.InRange(Health(), 0.85f, 0.9f);
		Assert.Empty(Host.errors);
	}

	// Stage 3's bomber wears heavy armour over the head and heavy and light armour over the chest; each hit chips all armour.
	[Theory]
	[InlineData("TopArea", 4, "Head H Armor", "guid-head-h")]
	[InlineData("BottomArea", 6, "Chest Armor 2", "guid-chest-h")]
	public void WaterBomberLosesItsArmourBeforeItsHealth(string area, int armourHits, string bone, string texture)
	{
		var control = UnderwaterScene(3);
		var bomber = RunToWaterBomber();
		var target = bomber.transform.Find(area);
		var body = (BoneAnimation)bomber.GetComponentInChildren(typeof(BoneAnimation));
		// TopArea takes 4 armour hits and BottomArea 6, and boss health stays at 130 throughout.
		for (int hit = 1; hit <= armourHits; hit++) Collide(Fire(), target);
		Assert.Equal(130f, control.getBossHealth());
		Assert.True(body.IsBoneHidden(bone));
		// Only the armour part is a SmoothMoves.Sprite here, so the one found is that part.
		Assert.Equal(texture, ((SmoothMoves.Sprite)UnityEngine.Object.FindObjectOfType(typeof(SmoothMoves.Sprite))).textureGUID);
		Collide(Fire(), target);
		// The first hit after the armour is gone costs exactly 1 health.
		Assert.Equal(129f, control.getBossHealth());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void StageTriggersLeadUnderwaterAndBeatingTheWaterBomberResumesTheStageAtPhase2()
	{
		var stage = StageScene.Load(2, 0);
		// Whenever the stage asks for the "Underwater" level, the hook builds the scene with the
		// helpers above.
		StageScene.OtherLevel = level => { if (level == "Underwater") Underwater(); };
		// The platform spawner places the entrance as the level's 4th section, from x 30; the player runs onto its triggers.
		Assert.True(Host.RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(UnderwaterDialogTriggerControl)), 300));
		var entrance = ((Component)UnityEngine.Object.FindObjectOfType(typeof(UnderwaterDialogTriggerControl))).transform.parent;
		// The 4th section starts at three platform lengths.
		Assert.Equal(3 * StageScene.PlatformLength, entrance.position.x);
		var dialogTrigger = RunOnto(stage, entrance.Find("UnderwaterDialogTrigger"));
		dialogTrigger.SendMessage("OnTriggerEnter", stage.playerCollider);
		// The dialog trigger records that the stage will resume from underwater at Phase2, before
		// any dialog click.
		Assert.Equal(1, PlayerPrefs.GetInt("continued_FromUnderwater"));
		Assert.Equal("Phase2", PlayerPrefs.GetString("continued_spawnedPlatformsPhase"));
		Assert.False(stage.player.tempIsInvincible);
		Host.Frame();
		Click();
		Assert.Equal("PreWaterStage2_Bravoman_BM_00_dialogue_1", stage.ui.transform.Find("Dialog GUI/label").GetComponent<UILabel>().text);
		Click();
		Assert.False(stage.dialog.isVisible);
		// The second click closes the dialog and leaves the player temporarily invincible.
		Assert.True(stage.player.tempIsInvincible);

		RunOnto(stage, entrance.Find("UnderwaterEnterTrigger")).SendMessage("OnTriggerEnter", stage.playerCollider);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Underwater", 100));
		Assert.Equal("Underwater", LevelLoaderControl.loadedLevel);
		var control = (UnderwaterGameControl)UnityEngine.Object.FindObjectOfType(typeof(UnderwaterGameControl));
		// The loaded scene takes its level, 2, from the stage it came from.
		Assert.Equal(2, control.currentLevel);

		var top = RunToWaterBomber().transform.Find("TopArea");
		var torpedo = Fire();
		// At 1 health per hit, 130 hits of one torpedo bring the boss from 130 to 0.
		for (int hit = 1; hit <= 130; hit++) Collide(torpedo, top);
		Assert.Equal(0f, control.getBossHealth());
		Host.RunSeconds(4.9f);
		// After 4.9 s the scene is still Underwater; the stage must return within the next 100
		// frames.
		Assert.Equal("Underwater", Application.loadedLevelName);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "GameScene 2", 100));
		Assert.Equal("GameScene 2", LevelLoaderControl.loadedLevel);
		Host.Frame();
		stage = StageScene.Current();
		Assert.Equal("Phase2", stage.game.currentPhase);
		Assert.True(stage.game.continuedFromUnderwater);
		// The continue flag is cleared once the stage has resumed.
		Assert.Equal(0, PlayerPrefs.GetInt("continued_FromUnderwater"));
		// Resumed at Phase2: the spawner places the phase's sections, past the 4th, with no second entrance.
		Assert.True(Host.RunUntil(() => stage.game.spawnedPlatformsCount == stage.game.maxPlatformsCount, 30 * 30));
		Assert.False(UnityEngine.Object.FindObjectOfType(typeof(UnderwaterDialogTriggerControl)));
		Assert.Empty(Host.errors);
	}

	// Runs frames until the stage's player has run onto trigger.
	static GameObject RunOnto(StageScene.Stage stage, Transform trigger)
	{
		// Fails if the player has not passed the trigger's x within 300 frames.
		Assert.True(Host.RunUntil(() => stage.player.transform.position.x >= trigger.position.x, 300));
		return trigger.gameObject;
	}
}
