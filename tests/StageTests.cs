/*
 * Tests of stage play, driven through StageScene: each test loads a "GameScene" level with a
 * character index (or starts a boss time trial), runs one Host.Frame so the level's Start code
 * runs, then acts as the player would by clicks, presses, touches or SendMessage calls to trigger
 * objects, and asserts on GameSceneController, PlayerControl and HUD state. BannerLabel and
 * FlyerHits are shared helpers that read the level banner and land a one-point hit on the player.
 * State carries between steps through PlayerPrefs and the PoolManager pools. Most tests end by
 * checking that Host.errors stayed empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J9, J10, J12: stage play (set-up, phases, pause, HUD, scenery), the player's moves, lotterymen.
public class StageTests : GameTest
{
	[Fact]
	public void GameScene2WithBravemanSetsUpTheStageAndPlaysTheLevelBanner()
	{
		// Character 2 loads the Holders entry at index 2, "BravemanPlayerHolder", which is why the
		// player's clone carries that name.
		var stage = StageScene.Load(2, 2);
		// Load returns after Awake only; this first frame runs Start, which fills the health, the
		// portrait and the banner checked below.
		Host.Frame();

		Assert.Equal("BravemanPlayerHolder(Clone)", stage.player.name);
		Assert.Equal(PlayableCharacter.Braveman, stage.player.selectedCharacter);
		Assert.Equal(27f, stage.game.playerHealth);
		Assert.Equal(27f, stage.game.playerTotalHealth);
		Assert.Equal(300f, stage.game.getBossHealth());
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("HeadshotIcon_BRM", stage.game.playerPortrait.spriteName);
		// The banner is a clone of the LevelLoadedPanel prefab placed under CenterAnchor, so it is
		// found by its "(Clone)" name.
		var banner = stage.centerAnchor.transform.Find("LevelLoadedPanel(Clone)");
		Assert.Equal("level_transition_overwater_2_1", banner.Find("LabelMiddle").GetComponent<UILabel>().text);
		Assert.False(stage.pauseMenu.activeSelf);
		// The banner's clip height reads 250 after 1.5 s and is near zero after 5.5 s in all, so
		// the panel opens and then closes again.
		Host.RunSeconds(1.5f);
		Assert.Equal(250f, banner.GetComponent<UIPanel>().clipRange.w);
		Host.RunSeconds(4);
		Assert.True(banner.GetComponent<UIPanel>().clipRange.w < 0.001f);
		Assert.Empty(Host.errors);
	}

	/// <summary>
	/// The middle label of the level banner, which the phase and checkpoint tests read before and
	/// after the banner changes its text.
	/// </summary>
	static UILabel BannerLabel(StageScene.Stage stage)
	{
		return stage.centerAnchor.transform.Find("LevelLoadedPanel(Clone)/LabelMiddle").GetComponent<UILabel>();
	}

	[Fact]
	public void LevelPhaseTriggersStartTheBigPhaseAndPassToBinjaPhase2()
	{
		var stage = StageScene.Load(2, 0);
		Host.Frame();
		// The triggers sit under "PlatformsAndBackground", as the level's platforms place them;
		// "Start" and "End" choose what each trigger does.
		var start = Make<LevelPhaseTrigger>("BigPhaseTrigger", stage.platforms);
		start.section = "Start";
		var passed = Make<LevelPhaseTrigger>("PhaseTrigger", stage.platforms);
		passed.section = "End";

		// The platform spawner places a section as the player runs onto the last one: the 8th, placed at x 70 as the player
		// reaches x 60, ends the first phase.
		Assert.True(Host.RunUntil(() => stage.game.currentPhase == "Phase2", 30 * 30));
		// Worked number: 6 × PlatformLength 10 = 60, so the player is between x 60 and 61 at the
		// moment the phase becomes "Phase2"; the wait above allows up to 900 frames.
		Assert.InRange(stage.player.transform.position.x, 6 * StageScene.PlatformLength, 6 * StageScene.PlatformLength + 1);
		// SendMessage with the player's collider stands in for the physics contact, so the trigger
		// reacts at once and without moving the player.
		start.SendMessage("OnTriggerEnter", stage.playerCollider);
		Assert.True(stage.game.bigPhase);

		passed.SendMessage("OnTriggerEnter", stage.playerCollider);
		Assert.False(stage.game.bigPhase);
		Assert.Equal(2, stage.game.currentBinjaPhase);
		Assert.Equal("Phase2", stage.game.currentResumePhase);
		// Passing the end trigger shows the checkpoint text first, and about two seconds later the
		// text for level 2, phase 2.
		Assert.Equal("level_Transition_check_point", BannerLabel(stage).text);
		Host.RunSeconds(2.1f);
		Assert.Equal("level_transition_overwater_2_2", BannerLabel(stage).text);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PassingAPhaseTriggerBeforePhase2ChangesNothing()
	{
		var stage = StageScene.Load(2, 0);
		Host.Frame();
		var passed = Make<LevelPhaseTrigger>("PhaseTrigger", stage.platforms);
		passed.section = "End";
		passed.SendMessage("OnTriggerEnter", stage.playerCollider);
		// Without "Phase2" reached, the "End" trigger leaves the binja phase at 1 and the resume
		// phase empty.
		Assert.Equal(1, stage.game.currentBinjaPhase);
		Assert.Equal("", stage.game.currentResumePhase);
	}

	[Fact]
	public void PauseButtonPausesAndResumes()
	{
		var stage = StageScene.Load(2, 2);
		Host.Frame();

		Host.Click(stage.pauseButton);
		Assert.Equal(GameSceneController.PAUSE_TIMESCALE, Time.timeScale);
		Assert.True(stage.pauseMenu.activeSelf);
		Assert.True(stage.input.paused);
		// While paused, the lower left anchor that holds the jump, parry and special buttons is
		// shrunk to 0.0001 in x; resuming sets it back to 1.
		Assert.Equal(0.0001f, stage.lowerLeftAnchor.transform.localScale.x);

		Host.Click(stage.pauseButton);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(stage.pauseMenu.activeSelf);
		Assert.False(stage.input.paused);
		Assert.Equal(1f, stage.lowerLeftAnchor.transform.localScale.x);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void EscapePausesAndEscapeAgainResumes()
	{
		var stage = StageScene.Load(2, 2);
		Host.Frame();

		// The key counts as pressed for the next frame only, which is why a second frame is
		// checked to see that the menu stays open.
		Input.SetKeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(GameSceneController.PAUSE_TIMESCALE, Time.timeScale);
		Assert.True(stage.pauseMenu.activeSelf);
		Host.Frame();  // a press is handled once
		Assert.True(stage.pauseMenu.activeSelf);

		Input.SetKeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(stage.pauseMenu.activeSelf);
		Assert.False(stage.input.paused);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ContinuingFromUnderwaterResumesAtTheCheckpointOnce()
	{
		// These two PlayerPrefs keys mark a return from underwater; the level reads them once and
		// clears them, as the first two asserts show.
		PlayerPrefs.SetInt("continued_FromUnderwater", 1);
		PlayerPrefs.SetString("continued_spawnedPlatformsPhase", "Phase2");
		var stage = StageScene.Load(2, 2);
		Host.Frame();

		Assert.Equal(0, PlayerPrefs.GetInt("continued_FromUnderwater"));
		Assert.Equal("", PlayerPrefs.GetString("continued_spawnedPlatformsPhase"));
		Assert.Equal("Phase2", stage.game.currentResumePhase);
		Assert.Equal(2, stage.game.currentBinjaPhase);
		// Resuming at the checkpoint also throws the player upward at 20 units per second.
		Assert.Equal(new Vector3(0, 20, 0), stage.player.rigidbody.velocity);
		Assert.Equal("level_Transition_check_point", BannerLabel(stage).text);
		Host.RunSeconds(2.1f);
		Assert.Equal("level_transition_overwater_2_2", BannerLabel(stage).text);
		Assert.Empty(Host.errors);
	}

	// ---- the player ----

	[Theory]
	[InlineData(0.3f, true)]
	[InlineData(0.2f, false)]
	public void ATouchRightOfTheFirstQuarterPunches(float x, bool punches)
	{
		// The Android platform makes the player read touches; a touch 0.3 of the width across
		// punches, one at 0.2 does not, with the first quarter (0.25) as the boundary.
		Application.platform = RuntimePlatform.Android;
		var stage = StageScene.Load(2, 2);
		Host.Frame();

		Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(x * Screen.width, 0.75f * Screen.height), phase = TouchPhase.Began });
		Host.Frame();

		Assert.Equal(punches, stage.player.attackingForward);
		// The fist sits on Shoulder/Arm, where StageScene's player holder places it, and its limb
		// control must agree with PlayerControl's flag.
		Assert.Equal(punches, stage.player.transform.Find("Shoulder/Arm/Fist").GetComponent<BravomanLimbControl>().isAttackingForward());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void JumpsNeedALandingAndALandingRefillsThem()
	{
		var stage = StageScene.Load(2, 2);
		Host.Frame();
		var pad = stage.player.transform.Find("LandingPad").gameObject;
		// A platform one unit under the start point; sending it to the landing pad counts as a
		// landing.
		var platform = StageScene.Platform(StageScene.Start + new Vector3(0, -1, 0));

		// Before any landing, a press does not jump.
		Host.Press(stage.jumpButton, true);
		Assert.False(stage.player.jumping);

		pad.SendMessage("OnTriggerEnter", platform);
		Host.Press(stage.jumpButton, true);
		Assert.True(stage.player.jumping);
		Host.Press(stage.jumpButton, false);
		pad.SendMessage("OnTriggerExit", platform);
		// Leaving the platform ends the jump, and a press in the air still jumps once; the press
		// after that, with no landing between, does not, so each landing gives one jump from the
		// ground and one in the air.
		Assert.False(stage.player.jumping);
		Host.Press(stage.jumpButton, true);
		Assert.True(stage.player.jumping);
		Host.Press(stage.jumpButton, false);
		Host.Press(stage.jumpButton, true);
		Assert.False(stage.player.jumping);

		pad.SendMessage("OnTriggerEnter", platform);
		Host.Press(stage.jumpButton, true);
		Assert.True(stage.player.jumping);
		Assert.Empty(Host.errors);
	}

	// A binja flyer of the level's waves flies into the player: a hit for 1.
	static void FlyerHits(StageScene.Stage stage)
	{
		// Spawns a flyer from the "BinjaBodies" pool and hands it the player's collider, as the
		// flyer's trigger would meet the player; each call costs 1 health unless something blocks
		// it.
		var bodies = PoolManager.Pools["BinjaBodies"];
		bodies.Spawn(bodies.prefabs["BinjaFlyer"]).SendMessage("OnTriggerEnter", stage.playerCollider);
	}

	[Theory]
	[InlineData(true, 1, 0f, 4)]
	[InlineData(false, 1, 1f, 0)]
	[InlineData(false, 2, 1.5f, 0)]
	[InlineData(false, 3, 2f, 0)]
	public void AHitIsParriedOrScaledByDifficulty(bool parry, int difficulty, float damage, int meter)
	{
		// The scene callback adds the boss trigger while the level is built, before Awake runs;
		// the time trial starts the player at 20 health.
		var stage = StageScene.TimeTrial(2, difficulty, s => StageEndTests.BossTrigger("PistolDaimyo Holder"));
		Host.Frame();
		// The meter starts at 0 so that a parry's gain shows as an exact number: 4 when parried,
		// with no damage taken.
		stage.player.SpecialMeter = 0;
		if (parry) Host.Press(stage.parryButton, true);
		Assert.Equal(parry, stage.player.isParrying);

		FlyerHits(stage);

		// Worked numbers: difficulty 2 scales the hit of 1 to 1.5, so health goes from 20 to 18.5;
		// difficulty 3 leaves 18.
		Assert.Equal(20f - damage, stage.game.playerHealth);
		Assert.Equal(meter, stage.player.SpecialMeter);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(100, 30, 0)]
	[InlineData(99, 0, 99)]
	public void SpecialButtonFiresTheSpecialOnlyWithAFullMeter(int meter, float damage, int meterAfter)
	{
		var stage = StageScene.Load(2, 0);
		Host.Frame();
		// A HeavyAggro binja six units ahead; the frame runs its Start, and then the behaviour
		// trigger starts it as the player's approach would.
		var binja = StageScene.Binja(StageScene.Start + new Vector3(6, 0, 0), BinjaTypes.HeavyAggro);
		Host.Frame();
		binja.transform.Find("BehaviorTrigger Collider").SendMessage("OnTriggerEnter", stage.playerCollider);
		Host.Frame();
		float health = binja.health;
		stage.player.SpecialMeter = meter;

		Host.Press(stage.specialButton, true);
		Assert.Equal(meterAfter, stage.player.SpecialMeter);
		// Waits up to 45 frames for the special to hit: a full meter of 100 is spent and takes 30
		// health, while at 99 the press is refused and the wait runs out with health unchanged.
		Host.RunUntil(() => binja.health != health, 45);

		Assert.Equal(health - damage, binja.health);
		Assert.Empty(Host.errors);
	}

	// A special pressed during a parry is refused; the button's release after the parry fires nothing.
	[Fact]
	public void ReleasingTheSpecialButtonFiresNoSpecial()
	{
		var stage = StageScene.Load(2, 0);
		Host.Frame();
		Host.Press(stage.parryButton, true);
		Host.Press(stage.specialButton, true);
		Host.Press(stage.parryButton, false);
		// The first bone animation whose name ends in "Body(Clone)" is the character body made at
		// Start; raising its "End" user trigger ends the parry animation.
		stage.player.GetComponentsInChildren<SmoothMoves.BoneAnimation>().First(b => b.name.EndsWith("Body(Clone)")).RaiseUserTrigger("End");
		Assert.False(stage.player.isParrying);

		Host.Press(stage.specialButton, false);
		// The meter, full at 100 here, is not spent when the special button is released.
		Assert.Equal(100, stage.player.SpecialMeter);
		Assert.Empty(Host.errors);
	}

	// ---- lotterymen ----

	[Fact]
	public void LotterymanTossesOnceAndItsPowerUpsTakeEffect()
	{
		var stage = StageScene.Load(2, 2);
		Host.Frame();
		var lotteryman = StageScene.Lotteryman(StageScene.Start + new Vector3(5, 0, 0));
		// Health 1 and an empty meter make any heal or meter fill from the pickups show up.
		stage.game.playerHealth = 1;
		stage.player.SpecialMeter = 0;

		// The behaviour trigger starts the lotteryman, and the approach then makes it toss its
		// pickups; half a second lets them appear.
		lotteryman.transform.Find("BehaviorTrigger").SendMessage("OnTriggerEnter", stage.playerCollider);
		lotteryman.transform.Find("ApproachCollider").SendMessage("OnTriggerEnter", stage.playerCollider);
		Host.RunSeconds(0.5f);
		var powerUps = UnityEngine.Object.FindObjectsOfType(typeof(PowerUpControl)).Cast<PowerUpControl>().ToArray();
		Assert.NotEmpty(powerUps);
		// The first pickup's icon chooses the branch, since the asserts below expect a toss to
		// hold one kind only.
		string icon = powerUps[0].GetComponent<tk2dSprite>().spriteName;
		foreach (var powerUp in powerUps)
			powerUp.SendMessage("OnCollisionEnter", new Collision(stage.playerCollider));

		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(PowerUpControl)));
		float total = powerUps.Sum(p => p.powerUpAmount);
		switch (icon)
		{
			case "Icon_SPMax":
				Assert.Equal(5, powerUps.Length);
				Assert.Equal(100, stage.player.SpecialMeter);
				break;
			case "Icon_Invincible":
				Assert.Single(powerUps);
				Assert.True(stage.player.tempIsInvincible);
				break;
			default:
				// Pickups of 1 and 3 adding up to a roll of half to all of the total health (27), overshooting by at most 2.
				Assert.All(powerUps, p => Assert.Contains(p.powerUpAmount, new[] { 1f, 3f }));
				Assert.InRange(total, 13.5f, 29f);
				// Worked number: pickups adding up to 14 raise health from 1 to 15; any sum past
				// 26 stops at 27.
				Assert.Equal(Math.Min(1 + total, 27f), stage.game.playerHealth);
				break;
		}

		// A second approach after the toss adds no pickups.
		lotteryman.transform.Find("ApproachCollider").SendMessage("OnTriggerEnter", stage.playerCollider);
		Host.RunSeconds(0.5f);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(PowerUpControl)));
		Assert.Empty(Host.errors);
	}

	// A lotteryman from a pool, started, despawned and reused: it gives its body back, so it wears one body.
	[Fact]
	public void APooledLotterymanReturnsItsBodyWhenDespawned()
	{
		var stage = StageScene.Load(2, 2);
		Host.Frame();
		// A bare lotteryman prefab with only its behaviour trigger and control, spawned from the
		// "BinjaBodies" pool.
		var prefab = Host.Prefab("Lotteryman");
		Make<LotterymanBehaviorTriggerControl>("BehaviorTrigger", prefab).gameObject.AddComponent<BoxCollider>().isTrigger = true;
		prefab.AddComponent<LotterymanControl>();
		var pool = PoolManager.Pools["BinjaBodies"];
		Transform lotteryman = null;
		for (int i = 0; i < 2; i++)
		{
			// Despawning before the second spawn lets the pool hand back the same instance, which
			// is started again.
			if (lotteryman) pool.Despawn(lotteryman);
			lotteryman = pool.Spawn(prefab.transform);
			lotteryman.Find("BehaviorTrigger").SendMessage("OnTriggerEnter", stage.playerCollider);
		}

		// Counting inactive children too, only one body remains after the reuse.
		Assert.Single(lotteryman.GetComponentsInChildren<SmoothMoves.BoneAnimation>(true));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(PowerUpType.HP, 3f)]
	[InlineData(PowerUpType.SP, 20f)]
	[InlineData(PowerUpType.Invincible, 1f)]
	public void PowerUpsHealFillTheMeterOrMakeThePlayerInvincibleFor15Seconds(PowerUpType type, float amount)
	{
		var stage = StageScene.Load(2, 2);
		Host.Frame();
		// Health 10 and meter 50: an HP pickup of 3 gives 13, an SP pickup of 20 gives 70, and
		// Invincible changes neither.
		stage.game.playerHealth = 10;
		stage.player.SpecialMeter = 50;
		var effects = PoolManager.Pools["Effects"];
		var powerUp = effects.Spawn(effects.prefabs["PowerUp"]).GetComponent<PowerUpControl>();
		powerUp.powerUpAmount = amount;
		powerUp.setPowerUpType(type);

		powerUp.SendMessage("OnCollisionEnter", new Collision(stage.playerCollider));

		Assert.False(powerUp.gameObject.activeSelf);
		Assert.Equal(type == PowerUpType.HP ? 13f : 10f, stage.game.playerHealth);
		Assert.Equal(type == PowerUpType.SP ? 70 : 50, stage.player.SpecialMeter);
		// At 14.5 s invincibility still blocks the hit; at 15.5 s every type loses 1.
		Host.RunSeconds(14.5f);
		FlyerHits(stage);
		Assert.Equal(type == PowerUpType.Invincible ? 0f : 1f, (type == PowerUpType.HP ? 13f : 10f) - stage.game.playerHealth);
		Host.RunSeconds(1f);
		float before = stage.game.playerHealth;
		FlyerHits(stage);
		Assert.Equal(before - 1, stage.game.playerHealth);
		Assert.Empty(Host.errors);
	}

	// ---- scenery ----

	[Fact]
	public void SceneryRunsInTheFrameLoop()
	{
		// Filled by the scene callback, which runs while the level is built, so the scenery's
		// Awake and Start already see these links.
		EnergygateControl gate = null;
		FaceCameraControl sign = null;
		SetRenderQueue glow = null;
		var stage = StageScene.Load(1, 0, s =>
		{
			gate = Make<EnergygateControl>("Energygate", s.platforms);
			gate.laserBeam1 = Make("Beam1", Make("Beam1Holder", gate.gameObject)).transform;
			gate.laserBeam2 = Make("Beam2", Make("Beam2Holder", gate.gameObject)).transform;
			gate.collisionControl = gate.gameObject.AddComponent<BoxCollider>();
			sign = Make<FaceCameraControl>("Sign", s.platforms);
			glow = Make<SetRenderQueue>("Glow", s.platforms);
			glow.gameObject.AddComponent<Renderer>();
			glow.renderQueue = 3100;
			Make<RespawnPointControl>("RespawnPoint", s.platforms);
		});
		// The camera is tilted 10 degrees so the sign has to turn to face it.
		stage.mainCamera.transform.rotation = Quaternion.Euler(10, 0, 0);

		Host.RunSeconds(8);

		var buildings = GameObject.Find("ForegroundBuildings").GetComponentsInChildren<foregroundBuildingControl>();
		Assert.Equal(3, buildings.Length);
		// Three foreground building tiles exist after eight seconds, each with exactly one active
		// ad.
		Assert.All(buildings, b => Assert.Single(b.ads, ad => ad.activeSelf));
		Assert.NotEqual(Vector3.one, gate.laserBeam1.parent.localScale);
		// The gate's beam holder has been rescaled, and its collider's width follows that scale.
		Assert.Equal(gate.laserBeam1.parent.localScale.x, gate.collisionControl.size.x);
		Assert.True(Vector3.Distance(-stage.mainCamera.transform.forward, sign.transform.forward) < 0.001f);
		Assert.Equal(3100, glow.renderer.material.renderQueue);
		// The sky holder has moved left of x 0 as the background scrolls.
		Assert.True(GameObject.Find("Sky").transform.position.x < 0);
		Assert.Empty(Host.errors);
	}
}
