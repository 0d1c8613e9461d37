/*
 * Exercises binja enemies and flyers on a loaded land stage. Tests send the collider messages and
 * SmoothMoves events that physics and animation would raise, then check health, type, clip, parts,
 * player health and achievement progress. The helpers load a stage and run its first frame, place
 * a binja, run a frame and fire its behaviour trigger with the player's collider, and punch by a
 * tap up and right of centre, returning the fist while it is still going out. Parts and Progress
 * read shared counts, so tests compare them before and after an action or clear them first.
 */
using System.Collections.Generic;
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;

// J11: binja enemies in a land stage: start, behaviours, hits, deaths and parts; flyers.
public class BinjaTests : GameTest
{
	/// <summary>
	/// Default binja spot, four units right of the stage's start point.
	/// </summary>
	static readonly Vector3 Ahead = StageScene.Start + new Vector3(4, 0, 0);

	// A Bravoman stage after its first frame.
	static StageScene.Stage Stage(int level = 2)
	{
		// Player 0 on level 2 unless a test asks for another level.
		var stage = StageScene.Load(level, 0);
		Host.Frame();
		return stage;
	}

	// The player reaches a binja's behaviour trigger.
	static void Trigger(StageScene.Stage stage, BinjaControl binja)
	{
		// Calls OnTriggerEnter on the trigger child with the player's collider, as contact would;
		// the child's name must match the prefab's exactly.
		binja.transform.Find("BehaviorTrigger Collider").SendMessage("OnTriggerEnter", stage.playerCollider);
	}

	static BinjaControl Started(StageScene.Stage stage, BinjaTypes type, Vector3 position)
	{
		var binja = StageScene.Binja(position, type);
		// The frame between placing and triggering lets the new binja run its first update before
		// its behaviour starts.
		Host.Frame();
		Trigger(stage, binja);
		return binja;
	}

	static BinjaControl Started(StageScene.Stage stage, BinjaTypes type)
	{
		return Started(stage, type, Ahead);
	}

	// A tap up and ahead of the player: a punch; returns the fist, going out.
	static Collider Punch(StageScene.Stage stage)
	{
		// Pressed at three quarters of the width and height, then released a frame later; this tap
		// reads as a punch up and ahead.
		Input.SetMouse(true, new Vector3(0.75f * Screen.width, 0.75f * Screen.height, 0));
		Host.Frame();
		Input.SetMouse(false, Vector3.zero);
		Host.Frame();
		// Returned right after the release frame, while the fist's attack is still going out.
		return stage.player.transform.Find("Shoulder/Arm/Fist").collider;
	}

	static BoneAnimation Body(BinjaControl binja)
	{
		// Finds the body control anywhere under the binja and returns its BoneAnimation, whose
		// playing list holds the current clip names.
		return ((binjaBodyControl)binja.GetComponentInChildren(typeof(binjaBodyControl))).GetComponent<BoneAnimation>();
	}

	static int Parts()
	{
		// Sums every part kind, so a kill is measured as the change in this total.
		return SharedState.partCount.Values.Sum();
	}

	static int Progress(string achievement)
	{
		// initialize runs first so the achievements table exists before it is read.
		Achievements.initialize();
		return Achievements.achievements[achievement].progress;
	}

	static void ClearProgress(params string[] keys)
	{
		Achievements.initialize();
		foreach (var key in keys)
		{
			// Both progress and completed are reset, so a progress of 1 afterwards comes from this
			// test alone.
			Achievements.achievements[key].progress = 0;
			Achievements.achievements[key].completed = false;
		}
	}

	[Fact]
	public void ThePlayerReachingTheTriggerStartsTheBinja()
	{
		var stage = Stage();
		// A multiplier of 2 turns Katana's base 40 into 80, or 40 for a tiny binja.
		stage.game.hpMultiplier = 2;
		var binja = StageScene.Binja(Ahead, BinjaTypes.Katana);
		Host.Frame();
		// Before the trigger, the top hit collider is off, so the binja cannot be hit yet.
		Assert.False(binja.transform.Find("TopCollider").collider.enabled);

		Trigger(stage, binja);

		Assert.Equal(BinjaTypes.Katana, binja.binjaType);
		// Placement may shrink a binja; a scale below 1 marks it tiny, which halves its health.
		bool tiny = binja.transform.localScale.x < 1;
		Assert.Equal(tiny ? 40f : 80f, binja.health);
		var body = binja.transform.Find("BinjaBodyGreenNoClips(Clone)");
		Assert.Equal(new[] { "Katana Idle" }, body.GetComponent<BoneAnimation>().playing);
		Assert.True(binja.transform.Find("TopCollider").collider.enabled);
		Assert.True(binja.rigidbody.useGravity);
		var bar = binja.transform.Find("BinjaLifeBar(Clone)");
		Assert.Equal(1f, bar.Find("LifeFG").GetComponent<UISprite>().fillAmount);
		binja.transform.position += new Vector3(-3, 0, 0);
		// The bar follows the binja after it moves: 1.85 up when tiny, 1.5 otherwise, times the
		// vertical scale.
		Assert.Equal(binja.transform.position + new Vector3(0, tiny ? 1.85f : 1.5f, 0) * binja.transform.localScale.y, bar.position);
		// After two seconds of idling, the katana binja switches to its slash.
		Host.RunSeconds(2);
		Assert.Equal(new[] { "Katana Slash" }, body.GetComponent<BoneAnimation>().playing);
		Assert.Empty(Host.errors);
	}

	/// <summary>
	/// Base health by type before the multiplier; for example, HeavyAggro at 1.5 gives 120, or 60
	/// when tiny.
	/// </summary>
	static readonly Dictionary<BinjaTypes, float> Health = new Dictionary<BinjaTypes, float> {
		{ BinjaTypes.Dumb, 10 }, { BinjaTypes.Standard, 10 }, { BinjaTypes.Jumper, 30 }, { BinjaTypes.Aggro, 30 },
		{ BinjaTypes.Katana, 40 }, { BinjaTypes.KatanaDefensive, 40 }, { BinjaTypes.KatanaRunAndSlash, 40 },
		{ BinjaTypes.HeavyAggro, 80 }, { BinjaTypes.KatanaRunAndJump, 40 }, { BinjaTypes.AlwaysAggro, 40 },
		{ BinjaTypes.Kamikaze, 10 }, { BinjaTypes.KamikazeJumper, 30 }, { BinjaTypes.Knifer, 30 }, { BinjaTypes.KatanaJumper, 40 } };

	// A hundred binjas of a level and phase: the types rolled, each with its health times the multiplier (halved when tiny).
	[Theory]
	[InlineData(1, 1, false, "Dumb Standard Jumper Aggro")]
	[InlineData(2, 2, false, "AlwaysAggro KatanaJumper KatanaDefensive KatanaRunAndSlash HeavyAggro Kamikaze")]
	[InlineData(3, 1, false, "AlwaysAggro KatanaJumper KatanaDefensive KatanaRunAndSlash HeavyAggro Kamikaze Knifer")]
	[InlineData(1, 1, true, "Aggro KatanaRunAndJump")]
	[InlineData(2, 1, true, "HeavyAggro")]
	public void TheTypeIsRolledByLevelAndPhase(int level, int phase, bool bigPhase, string types)
	{
		var stage = StageScene.Load(level, 0);
		stage.game.currentBinjaPhase = phase;
		stage.game.bigPhase = bigPhase;
		stage.game.hpMultiplier = 1.5f;
		// Placed with type 0 and typed on its trigger; a hundred binjas give every expected type a
		// chance to appear.
		var binjas = Enumerable.Range(0, 100).Select(i => StageScene.Binja(Ahead, 0)).ToList();
		Host.Frame();
		var rolled = new HashSet<string>();
		foreach (var binja in binjas)
		{
			Trigger(stage, binja);
			rolled.Add(binja.binjaType.ToString());
			bool tiny = binja.transform.localScale.x < 1;
			// For example, a tiny Jumper at 1.5 must have 30 * 1.5 / 2 = 22.5.
			Assert.Equal(Health[binja.binjaType] * 1.5f / (tiny ? 2 : 1), binja.health);
		}
		// Compared as sorted sets: counts don't matter, but a missing or extra type fails.
		Assert.Equal(types.Split(' ').OrderBy(t => t), rolled.OrderBy(t => t));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ABravomanPunchKillsAStandardBinjaIntoParts()
	{
		var stage = Stage();
		// The meter starts at 10, so the kill's +2 shows as 12.
		stage.player.SpecialMeter = 10;
		var binja = Started(stage, BinjaTypes.Standard);
		var body = Body(binja);
		int parts = Parts();

		var fist = Punch(stage);
		// A fist in the top collider; 10 damage against 10 health kills a Standard binja at
		// multiplier 1.
		binja.transform.Find("TopCollider").SendMessage("OnTriggerEnter", fist);

		Assert.True(binja.dead);
		Assert.True(fist.GetComponent<BravomanLimbControl>().didHit);
		Assert.Equal(12, stage.player.SpecialMeter);
		Assert.Equal(new[] { "Explode" }, body.playing);
		// At 0.3 s the explosion sound has played and five parts have been added.
		Host.RunSeconds(0.3f);
		Assert.Equal(stage.effects.binjaExplosion, stage.effects.audio.lastPlayed);
		Assert.Equal(parts + 5, Parts());
		// At 0.5 s the binja is destroyed and its body is deactivated.
		Host.RunSeconds(0.2f);
		Assert.False(binja);
		Assert.False(body.gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	// A fist counts once a strike, and only on its way out.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AFistThatAlreadyHitOrIsComingBackDoesNotHit(bool alreadyHit)
	{
		var stage = Stage();
		var binja = Started(stage, BinjaTypes.Standard);
		var fist = Punch(stage);
		var limb = fist.GetComponent<BravomanLimbControl>();
		// Either the hit flag is already set or the attack is ended so the fist is coming back;
		// both must leave the binja alive and its type unchanged.
		if (alreadyHit) limb.didHit = true;
		else limb.onDoneAttacking();

		binja.transform.Find("TopCollider").SendMessage("OnTriggerEnter", fist);

		Assert.False(binja.dead);
		Assert.Equal(BinjaTypes.Standard, binja.binjaType);
		Assert.Empty(Host.errors);
	}

	// A blow that does not kill: health and bar go down, the type turns aggressive, the hit plays and counts.
	[Theory]
	[InlineData(BinjaTypes.Standard, "TopCollider", BinjaTypes.Aggro, "DMG High", "punch_100_binjas_in_head")]
	[InlineData(BinjaTypes.Katana, "BottomCollider", BinjaTypes.KatanaRunAndSlash, "Katana DMG Mid", "punch_100_binjas_in_stomach")]
	public void AHitThatDoesNotKillAngersTheBinja(BinjaTypes type, string collider, BinjaTypes angered, string animation, string achievement)
	{
		var stage = Stage();
		// A multiplier of 4 gives 40 for Standard and 160 for Katana, more than a punch's 10, so
		// the blow cannot kill.
		stage.game.hpMultiplier = 4;
		var binja = Started(stage, type);
		float health = binja.health;
		ClearProgress(achievement);

		binja.transform.Find(collider).SendMessage("OnTriggerEnter", Punch(stage));

		// For a Standard binja, 40 becomes 30 and the bar 0.75, checked to four places.
		Assert.Equal(health - 10, binja.health);
		Assert.Equal((health - 10) / health, binja.transform.Find("BinjaLifeBar(Clone)/LifeFG").GetComponent<UISprite>().fillAmount, 4);
		Assert.Equal(angered, binja.binjaType);
		Assert.Equal(new[] { animation }, Body(binja).playing);
		// Progress was cleared above, so 1 means this one hit counted once.
		Assert.Equal(1, Progress(achievement));
		Assert.False(binja.dead);
		Assert.Empty(Host.errors);
	}

	// The weapon, arms, shoulders or whole body of a binja hurt the player it touches by the binja's attack damage.
	[Theory]
	[InlineData("Weapon", true)]
	[InlineData("Arm Front", true)]
	[InlineData("Head", false)]
	public void AWeaponBoneTouchingThePlayerHurtsThePlayer(string bone, bool hurts)
	{
		var stage = Stage();
		var binja = Started(stage, BinjaTypes.Standard);
		// Damage is halved for a tiny binja, so the expected loss is 0.5 or 1.
		float damage = binja.transform.localScale.x < 1 ? 0.5f : 1f;
		// Waits 0.3 s after the start before the touch is reported.
		Host.RunSeconds(0.3f);

		Body(binja).RaiseColliderTrigger(new ColliderTriggerEvent {
			triggerType = ColliderTriggerEvent.TRIGGER_TYPE.ON_TRIGGER_STAY, boneName = bone, otherCollider = stage.playerCollider,
			otherColliderClosestPointToBone = stage.player.transform.position });

		// The player starts at 20 health.
		Assert.Equal(hurts ? 20 - damage : 20, stage.game.playerHealth);
		Assert.Empty(Host.errors);
	}

	// The "Effects" pool's knife, as a knifer throws it: its collider is off until the throw enables it.
	static void KnifePrefab()
	{
		var knife = Host.Prefab("BinjaKnife");
		// Layer 9, the same as the binja holder's.
		knife.layer = 9;
		knife.AddComponent<Rigidbody>();
		// The collider starts disabled; the test later checks that the throw turns it on.
		knife.AddComponent<BoxCollider>().enabled = false;
		knife.AddComponent<Renderer>();
		knife.AddComponent<BoneAnimation>();
		knife.AddComponent<KnifeControl>();
		// Added to the "Effects" pool, where the knifer's throw takes it from.
		PoolManager.Pools["Effects"].AddPrefab(knife.transform);
	}

	[Fact]
	public void AKniferThrowsKnivesThatHurtThePlayer()
	{
		var stage = Stage();
		KnifePrefab();
		var binja = Started(stage, BinjaTypes.Knifer);
		var approach = binja.transform.Find("Approach Collider");
		// The approach collider is stretched to this size when the knifer starts.
		Assert.Equal(new Vector3(270, 7, 1), approach.localScale);

		approach.SendMessage("OnTriggerEnter", stage.playerCollider);
		// 0.9 s after the approach is enough for a knife to be released.
		Host.RunSeconds(0.9f);

		var knife = (KnifeControl)UnityEngine.Object.FindObjectOfType(typeof(KnifeControl));
		// Negative x velocity: the knife flies left, away from the binja placed to the player's
		// right.
		Assert.True(knife.rigidbody.velocity.x < 0);
		Assert.True(knife.collider.enabled);
		Assert.Equal(new[] { "Knife Spin" }, knife.GetComponent<BoneAnimation>().playing);
		Assert.True(Body(binja).IsBoneHidden("Throw Weapon 2"));
		// Damage is twice the knife's x scale.
		float damage = knife.transform.localScale.x * 2;
		knife.SendMessage("OnCollisionEnter", new Collision(stage.playerCollider));
		Assert.Equal(20 - damage, stage.game.playerHealth);
		// After one hit the collider turns off, so one knife hurts only once.
		Assert.False(knife.collider.enabled);
		knife.GetComponent<BoneAnimation>().RaiseUserTrigger("Despawn");
		Assert.False(knife.gameObject.activeSelf);

		// After 2.5 s the knifer has used its knives and falls back to Standard.
		Host.RunSeconds(2.5f);
		Assert.Equal(0, binja.knifeCount);
		Assert.Equal(BinjaTypes.Standard, binja.binjaType);
		Assert.Empty(Host.errors);
	}

	// A knifer knocked off the cliff as it winds up a throw: no knife is left flying with its collider off.
	[Fact]
	public void AKniferKilledMidThrowLeavesNoDeadKnife()
	{
		var stage = Stage();
		KnifePrefab();
		var binja = Started(stage, BinjaTypes.Knifer);
		// Punched first, then approached so that it starts a throw; 0.4 s in, it is dropped 4
		// units below the platform.
		binja.transform.Find("TopCollider").SendMessage("OnTriggerEnter", Punch(stage));
		binja.transform.Find("Approach Collider").SendMessage("OnTriggerEnter", stage.playerCollider);
		Host.RunSeconds(0.4f);
		binja.transform.position += new Vector3(0, -4, 0);
		Host.RunSeconds(1);

		Assert.False(binja);
		// Any knife still present must have its collider on.
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType(typeof(KnifeControl)), k => !((KnifeControl)k).collider.enabled);
		Assert.Empty(Host.errors);
	}

	// The lotteryman's toss pauses the action; when it resumes, the binja attacks again.
	[Fact]
	public void ABinjaAttacksAgainWhenTheLotterymansPauseEnds()
	{
		var stage = Stage();
		var binja = Started(stage, BinjaTypes.Katana);
		// The lotteryman is two units ahead, closer than the binja, and both of his triggers are
		// fired at once.
		var lotteryman = StageScene.Lotteryman(StageScene.Start + new Vector3(2, 0, 0));
		lotteryman.transform.Find("BehaviorTrigger").SendMessage("OnTriggerEnter", stage.playerCollider);
		lotteryman.transform.Find("ApproachCollider").SendMessage("OnTriggerEnter", stage.playerCollider);

		// At 1.3 s the katana binja is still idle; with no pause it slashes after two seconds.
		Host.RunSeconds(1.3f);
		Assert.Equal(new[] { "Katana Idle" }, Body(binja).playing);
		Host.RunSeconds(2);
		Assert.Equal(new[] { "Katana Slash" }, Body(binja).playing);
		Assert.Empty(Host.errors);
	}

	// A punch coming into its approach collider: a defensive katana binja leaps back, then slashes after landing.
	[Fact]
	public void ADefensiveKatanaBinjaLeapsBackFromAnApproachingPunch()
	{
		var stage = Stage();
		var binja = Started(stage, BinjaTypes.KatanaDefensive);
		Assert.Equal(new[] { "Katana Idle" }, Body(binja).playing);

		binja.transform.Find("Approach Collider").SendMessage("OnTriggerEnter", Punch(stage));

		// One leap uses up a backup, leaving 2.
		Assert.Equal(2, binja.defensiveBinjaBackupCount);
		Assert.Equal(new[] { "Katana Jump" }, Body(binja).playing);
		// The leap sends it back and up at (10, 40, 0).
		Assert.Equal(new Vector3(10, 40, 0), binja.rigidbody.velocity);
		Host.RunSeconds(0.2f);
		// Velocity is zero again 0.2 s later, once it has landed.
		Assert.Equal(Vector3.zero, binja.rigidbody.velocity);
		Host.RunSeconds(0.5f);
		// The slash comes at 0.7 s after the leap.
		Assert.Equal(new[] { "Katana Slash" }, Body(binja).playing);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AKamikazeExplodesOnContactAndHurtsThePlayer()
	{
		var stage = Stage();
		// 1.5 units ahead, close enough for its body collider to touch the player.
		var binja = Started(stage, BinjaTypes.Kamikaze, StageScene.Start + new Vector3(1.5f, 0, 0));
		int parts = Parts();

		// OnTriggerStay, not Enter, sets off the explosion.
		binja.transform.Find("BodyCollider").SendMessage("OnTriggerStay", stage.playerCollider);

		Assert.True(binja.dead);
		Host.RunSeconds(0.3f);
		// Damage comes from the effects manager's explosionDamage.
		Assert.Equal(20 - stage.effects.explosionDamage, stage.game.playerHealth);
		// An explosion on contact adds no parts.
		Assert.Equal(parts, Parts());
		Host.RunSeconds(0.2f);
		Assert.False(binja);
		Assert.Empty(Host.errors);
	}

	// A binja behind the player, punched back off the platform's edge: it blows up without parts and counts.
	[Fact]
	public void ABinjaKnockedOffTheCliffExplodesAndCounts()
	{
		var stage = Stage();
		// At multiplier 4 the punch cannot kill, so the death must come from the fall.
		stage.game.hpMultiplier = 4;
		ClearProgress("knock_binja_off_cliff");
		// Two units behind the player, so the punch knocks it further back over the edge.
		var binja = Started(stage, BinjaTypes.Standard, StageScene.Start + new Vector3(-2, 0, 0));
		int parts = Parts();

		binja.transform.Find("TopCollider").SendMessage("OnTriggerEnter", Punch(stage));
		Assert.True(binja.rigidbody.velocity.x < 0);
		// Moves the binja half a second along its knock-back velocity and 4 units down, off the
		// platform.
		binja.transform.position += binja.rigidbody.velocity * 0.5f + new Vector3(0, -4, 0);
		Host.RunSeconds(0.2f);

		Assert.True(binja.dead);
		Assert.Equal(1, Progress("knock_binja_off_cliff"));
		Host.RunSeconds(0.5f);
		Assert.False(binja);
		// A cliff death adds no parts.
		Assert.Equal(parts, Parts());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AfterTheNoNewSpawnTriggerANewlyTriggeredBinjaIsDestroyed()
	{
		var stage = Stage();
		var running = Started(stage, BinjaTypes.Standard);
		// The trigger is made under the platforms and fired with the player's collider.
		Make<BinjaNoNewSpawnTrigger>("BinjaNoNewSpawnTrigger", stage.platforms).SendMessage("OnTriggerEnter", stage.playerCollider);

		var binja = Started(stage, BinjaTypes.Standard);
		// A frame lets the newly triggered binja be destroyed.
		Host.Frame();

		Assert.False(stage.game.binjasActive);
		Assert.False(binja);
		// The binja already running is kept.
		Assert.True(running);
		Assert.Empty(Host.errors);
	}

	// ---- flyers ----

	// A flyer as the stage's waves spawn it.
	static BinjaFlyerControl Flyer(StageScene.Stage stage)
	{
		// SpawnFlyer adds one flyer, which the find then returns.
		stage.game.SpawnFlyer();
		return (BinjaFlyerControl)UnityEngine.Object.FindObjectOfType(typeof(BinjaFlyerControl));
	}

	[Fact]
	public void ASpawnedFlyerFliesLeftAndHurtsThePlayerItTouches()
	{
		var stage = Stage();
		var flyer = Flyer(stage);
		float x = flyer.transform.position.x;
		// Spawns 15 units right of the player.
		Assert.Equal(stage.player.transform.position.x + 15, x);

		Host.RunSeconds(1);
		// About 4 units a second to the left, checked to one place.
		Assert.Equal(x - 4, flyer.transform.position.x, 1);
		flyer.SendMessage("OnTriggerEnter", stage.playerCollider);

		// The flyer takes one point: 20 becomes 19.
		Assert.Equal(19f, stage.game.playerHealth);
		Assert.Equal(new[] { "Explode" }, flyer.GetComponent<BoneAnimation>().playing);
		// The Despawn user trigger deactivates the pooled flyer.
		flyer.GetComponent<BoneAnimation>().RaiseUserTrigger("Despawn");
		Assert.False(flyer.gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	// A flyer punched dead and still exploding: touching it neither hurts the player nor explodes it again.
	[Fact]
	public void AnExplodingFlyerDoesNotHurtThePlayer()
	{
		var stage = Stage();
		var flyer = Flyer(stage);
		// Punched first so it is dead and exploding; clearing lastPlayed shows whether the later
		// touch plays any sound.
		flyer.SendMessage("OnTriggerEnter", Punch(stage));
		stage.effects.audio.lastPlayed = null;

		flyer.SendMessage("OnTriggerEnter", stage.playerCollider);

		Assert.Equal(20f, stage.game.playerHealth);
		Assert.Null(stage.effects.audio.lastPlayed);
		Assert.Empty(Host.errors);
	}

	// Ten hit points times the multiplier: a Bravoman punch (10) kills at 1, not at 2.
	[Theory]
	[InlineData(1f, true)]
	[InlineData(2f, false)]
	public void AFlyerDiesToOnePunchOfEnoughDamage(float hpMultiplier, bool dies)
	{
		var stage = Stage();
		// At 1 the flyer has 10 health and the punch kills it; at 2 it has 20 and is left with 10.
		stage.game.hpMultiplier = hpMultiplier;
		stage.player.SpecialMeter = 10;
		var flyer = Flyer(stage);
		int parts = Parts();

		flyer.SendMessage("OnTriggerEnter", Punch(stage));

		Assert.Equal(new[] { dies ? "Explode" : "DMG" }, flyer.GetComponent<BoneAnimation>().playing);
		// A flyer kill adds 4 to the meter, and no meter is gained on a non-lethal hit.
		Assert.Equal(dies ? 14 : 10, stage.player.SpecialMeter);
		// A flyer kill adds two parts.
		Assert.Equal(parts + (dies ? 2 : 0), Parts());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AFlyerNobodyHitsDiesAfterFifteenSeconds()
	{
		var stage = Stage();
		var flyer = Flyer(stage);
		flyer.stopMoving = true;  // held in place, as the stage holds flyers while it pauses the action
		var anim = flyer.GetComponent<BoneAnimation>();
		// At 14.9 s it is still idle; by 15.1 s it explodes by itself.
		Host.RunSeconds(14.9f);
		Assert.Equal(new[] { "Idle" }, anim.playing);

		Host.RunSeconds(0.2f);
		Assert.Equal(new[] { "Explode" }, anim.playing);
		anim.RaiseUserTrigger("Despawn");
		Assert.False(flyer.gameObject.activeSelf);
		// A flyer's own timeout does not hurt the player.
		Assert.Equal(20f, stage.game.playerHealth);
		Assert.Empty(Host.errors);
	}
}
