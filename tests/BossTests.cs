/*
 * Drives the four land-stage boss fights through their entrance and combat. Each test loads a
 * level with a boss builder that makes the boss holder, its SmoothMoves body and its projectile
 * prefabs, plus the HUD parts and a boss trigger with the entrance control. ReachBossPhase runs
 * frames until the phase is BossFight and the player passes the trigger. Enter then touches the
 * trigger, waits out the entrance and taps through the dialog. Hits are sent as the collision,
 * trigger or bone events the engine would raise. Checks read boss health, bar fill, the clips
 * playing, PlayerPrefs flags and Host.errors.
 */
using System;
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;

// J13-J16: the boss fights of the land stages: the entrance (BenjaminStartControl), Benjamin (level 1), Pistol
// Daimyo (level 2), Dr. Bomb's Binja Machine (level 3) and Zulu on the ground (level 4).
public class BossTests : GameTest
{
	// ---- the scene: a StageScene level with its boss holder, the boss trigger and what the bosses find ----

	// Where the scene holds the boss trigger (the platform spawner moves it ahead as the boss phase begins); the boss
	// comes in 20 units past it.
	static readonly Vector3 TriggerAt = StageScene.Start + new Vector3(40, 0, 0);

	// Loads "GameScene level" with player as the character (or, given a difficulty, starts its time trial through the
	// boss selector button), its boss (built by boss) and the boss trigger, and runs the first frame.
	static StageScene.Stage Stage(int level, int player, Action<StageScene.Stage> boss, int timeTrial = 0)
	{
		// Runs while the level builds: HUD first, then the boss, then the trigger, so all exist
		// before the first frame.
		Action<StageScene.Stage> scene = s =>
		{
			Hud(s);
			boss(s);
			var trigger = Make("BossStartTrigger");
			// Starting spot only; the platform spawner moves the trigger ahead when the boss phase
			// begins.
			trigger.transform.position = TriggerAt;
			trigger.AddComponent<BoxCollider>().isTrigger = true;
			trigger.AddComponent<BenjaminStartControl>();
		};
		// A positive timeTrial is the difficulty and takes the time-trial path, which does not use
		// player.
		var stage = timeTrial > 0 ? StageScene.TimeTrial(level, timeTrial, scene) : StageScene.Load(level, player, scene);
		// One frame so the scene's Start methods have run before the test acts.
		Host.Frame();
		return stage;
	}

	// What the HUD holds for a boss fight: the boss life bar ("BossLife", shown by the boss), the "Music" player, and
	// the stage clear panel's parts (StageClearScreenControl).
	static void Hud(StageScene.Stage s)
	{
		var life = Make("BossLife", s.ui.transform.Find("BossHealthPanel").gameObject);
		// Starts at zero scale; the Pistol Daimyo test expects scale one once the boss shows it.
		life.transform.localScale = Vector3.zero;
		var music = Make("Music");
		music.AddComponent<AudioSource>();
		// Tracks are known by name; the Zulu test expects "alpha-finalboss" to be current after
		// the trigger.
		music.AddComponent<MusicControl>().tracks = new[] { "alpha-finalboss", "StageClear", "GameOver" }
			.Select(name => new AudioClip { name = name }).ToArray();
		Make<UISprite>("BossSprite", s.ui);
		var panel = s.stageClearPanel;
		panel.AddComponent<UIPanel>();
		panel.AddComponent<AudioSource>();
		foreach (var label in new[] { "ScoreText", "ClearTimeText", "LabelTop", "LabelBottom", "PartsCollectedLabel", "ScoreLabel", "TimeLabel", "ClearTimeLabel" })
			Make<UILabel>(label, panel);
		foreach (var part in new[] { "ContinueButton", "LifeRemainingSpriteBackground", "BGSprite", "PartsCollectedList" })
			Make(part, panel);
		Make<UIFilledSprite>("LifeRemainingSpriteFill", panel);
		// Art fills the clear screen control's art fields once the parts it looks up by name
		// exist.
		StageScene.Art(panel.AddComponent<StageClearScreenControl>());
	}

	// The player runs over the platform spawner's sections past the last one twice: Phase2, then the boss fight, whose
	// boss trigger the spawner puts ahead; the player runs up to it.
	static void ReachBossPhase(StageScene.Stage stage)
	{
		// The phase must reach BossFight before the trigger is read, since its final position is
		// set then.
		Assert.True(Host.RunUntil(() => stage.game.currentPhase == "BossFight", 60 * 30));
		float trigger = GameObject.Find("BossStartTrigger").transform.position.x;
		// The second limit is shorter: the run from the phase change to the trigger is short.
		Assert.True(Host.RunUntil(() => stage.player.transform.position.x >= trigger, 5 * 30));
	}

	static void TouchBossTrigger(StageScene.Stage stage)
	{
		// Sends the trigger message directly with the player's collider rather than waiting for
		// contact.
		GameObject.Find("BossStartTrigger").SendMessage("OnTriggerEnter", stage.playerCollider);
	}

	// A tap on the screen (the dialog finishes typing a line on one, and moves on at the next).
	static void Tap()
	{
		Input.SetMouse(true, Vector3.zero);
		Host.Frame();
		Input.SetMouse(false, Vector3.zero);
		Host.Frame();
	}

	static void ClickThroughDialog(StageScene.Stage stage)
	{
		// At most 40 taps, two per line (finish typing, then advance), so up to 20 lines; it stops
		// as soon as the dialog hides.
		for (int i = 0; i < 40 && stage.dialog.isVisible; i++) Tap();
	}

	// The player meets the boss trigger in the boss phase; the boss enters, its panel and dialog play, the fight starts.
	static void Enter(StageScene.Stage stage)
	{
		ReachBossPhase(stage);
		TouchBossTrigger(stage);
		// 7.1 s covers the 3 s to the boss panel and the 4 s to the dialog, as the first Benjamin
		// test times them.
		Host.RunSeconds(7.1f);
		ClickThroughDialog(stage);
	}

	// A collider of the player's that hits: its "Fist" or "Foot", or one the holder lacks (e.g. "Face", "torso"), made on it.
	static Collider Limb(StageScene.Stage stage, string name)
	{
		// Searches inactive children by exact name. A trigger sphere is made only when none
		// exists, so later calls return the same collider.
		var limb = stage.player.GetComponentsInChildren<Collider>(true).FirstOrDefault(c => c.name == name);
		if (limb) return limb;
		var part = Make(name, stage.player.gameObject).AddComponent<SphereCollider>();
		part.isTrigger = true;
		return part;
	}

	// The player's torso clip (e.g. "Stun") plays out: its end raises the clip's user trigger.
	static void EndPlayerClip(StageScene.Stage stage)
	{
		// The player's BoneAnimation whose name ends in "Body(Clone)"; raising End there ends the
		// current clip, such as a stun.
		stage.player.GetComponentsInChildren<BoneAnimation>().First(b => b.name.EndsWith("Body(Clone)")).RaiseUserTrigger("End");
	}

	/// <summary>
	/// Fill of the boss bar, which the tests expect to equal health over starting health.
	/// </summary>
	static float BossBar(StageScene.Stage stage) { return stage.game.bossHealthBar.fillAmount; }

	// A SmoothMoves animated prefab with its bones as children.
	static GameObject Animated(string name, params string[] bones)
	{
		var go = Host.Prefab(name);
		go.AddComponent<Renderer>();
		go.AddComponent<BoneAnimation>();
		// Each bone name becomes a child of the prefab, so bone lookups by path find it.
		foreach (var bone in bones) Host.Child(go, bone);
		return go;
	}

	static EffectsManagerControl Effects() { return GameObject.Find("EffectsManager").GetComponent<EffectsManagerControl>(); }

	static BoneAnimation BodyOf(Component boss, string name)
	{
		return boss.transform.Find(name + "(Clone)").GetComponent<BoneAnimation>();
	}

	// ---- level 1: Benjamin ----

	internal static void Benjamin(StageScene.Stage s)
	{
		var holder = Make("BenjaminHolder");
		// Layer 25, the same layer Pistol Daimyo's holder uses.
		holder.layer = 25;
		// Placed 30 units past the start; the first test expects him 20 units past the trigger
		// once it fires.
		holder.transform.position = StageScene.Start + new Vector3(30, 0, 0);
		holder.AddComponent<Rigidbody>();
		holder.AddComponent<BoxCollider>();
		holder.AddComponent<AudioSource>();
		var benjamin = holder.AddComponent<BenjaminControl>();
		StageScene.Art(benjamin);
		benjamin.benjaminBodyTemplate = Animated("BenjaminBody", "Body", "Keytar").transform;
		// The player detector and landing pad are trigger children of the holder.
		var detector = Make("PlayerDetector", holder);
		detector.AddComponent<BoxCollider>().isTrigger = true;
		detector.AddComponent<benjaminPlayerDetectorControl>();
		var pad = Make("LandingPad", holder);
		pad.AddComponent<BoxCollider>().isTrigger = true;
		pad.AddComponent<BenjaminLandingPadController>();

		var note = Host.Prefab("BenjaminNote");
		note.AddComponent<SphereCollider>().isTrigger = true;
		note.AddComponent<BenjaminAttackNoteControl>();
		// The effects manager spawns Benjamin's notes from this prefab.
		Effects().benjaminNotePrefab = note.transform;
	}

	static BenjaminControl BenjaminOf() { return (BenjaminControl)UnityEngine.Object.FindObjectOfType(typeof(BenjaminControl)); }

	[Fact]
	public void BossTriggerStopsPlayShowsThePanelThenTheBossDialogAndTheFightStartsWhenItEnds()
	{
		var stage = Stage(1, 0, Benjamin);
		// The boss does not exist before the trigger outside time trial.
		Assert.False(GameObject.Find("BenjaminHolder"));
		ReachBossPhase(stage);
		Assert.Equal("BossFight", stage.game.currentPhase);
		// Level 1's phases end as the 7th and the 14th section are placed (at x 60 and 130); the trigger is at the next start.
		float trigger = GameObject.Find("BossStartTrigger").transform.position.x;
		// Fourteen sections of PlatformLength in, the start of the section after the last one.
		Assert.Equal(14 * StageScene.PlatformLength, trigger);

		TouchBossTrigger(stage);
		var benjamin = BenjaminOf();
		Assert.True(benjamin);
		// Benjamin appears 20 units past the trigger.
		Assert.Equal(trigger + 20, benjamin.transform.position.x);
		// The trigger turns binjas off, holds the player and disables the jump button.
		Assert.False(stage.game.binjasActive);
		Assert.True(stage.player.stopRunning);
		Assert.False(stage.jumpButton.GetComponent<UIButton>().isEnabled);

		// The boss panel appears between 2.9 s and 3.1 s after the trigger.
		Host.RunSeconds(2.9f);
		Assert.False(stage.centerAnchor.transform.Find("BossStartPanel(Clone)"));
		Host.RunSeconds(0.2f);
		var panel = stage.centerAnchor.transform.Find("BossStartPanel(Clone)");
		// The panel shows the level's boss name key.
		Assert.Equal("title_text_bossname_1", panel.Find("LabelMiddle").GetComponent<UILabel>().text);
		Assert.False(stage.dialog.isVisible);

		// Four seconds later the dialog shows; one tap finishes typing its first line, whose text
		// is the dialog key.
		Host.RunSeconds(4f);
		Assert.True(stage.dialog.isVisible);
		Tap();
		Assert.Equal("Lv1BossFight_Bravoman_BJ_00_dialogue_1", stage.ui.transform.Find("Dialog GUI/label").GetComponent<UILabel>().text);
		// Benjamin cannot be hit and the player stays held while the dialog runs.
		Assert.False(benjamin.canHit);
		Assert.True(stage.player.stopRunning);

		ClickThroughDialog(stage);
		Assert.False(stage.dialog.isVisible);
		// Closing the dialog starts the fight: the boss can be hit, the player runs and the jump
		// button works again.
		Assert.True(benjamin.canHit);
		Assert.False(stage.player.stopRunning);
		Assert.True(stage.jumpButton.GetComponent<UIButton>().isEnabled);
		// The battle start time is set no earlier than 7 s, after the entrance.
		Assert.InRange(stage.game.bossBattleStartTime, 7f, Time.time);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheBossTriggerWorksOnlyInTheBossPhaseAndOnlyOnce()
	{
		var stage = Stage(1, 0, Benjamin);
		// Before the boss phase, touching the trigger makes no boss and no panel.
		TouchBossTrigger(stage);
		Host.RunSeconds(3.5f);
		Assert.False(GameObject.Find("BenjaminHolder"));
		Assert.False(stage.centerAnchor.transform.Find("BossStartPanel(Clone)"));

		ReachBossPhase(stage);
		TouchBossTrigger(stage);
		Host.RunSeconds(1f);
		// A second touch one second later must not make a second panel.
		TouchBossTrigger(stage);
		Host.RunSeconds(3.5f);
		Assert.Single(stage.centerAnchor.transform.Cast<Transform>(), t => t.name == "BossStartPanel(Clone)");
	}

	[Fact]
	public void InTimeTrialTheBossWaitsInThePanelComesAtOnceAndTheFightStartsWithoutTheDialog()
	{
		var stage = Stage(1, 0, Benjamin, 1);
		// In time trial the boss is already present and the phase is already BossFight.
		Assert.True(GameObject.Find("BenjaminHolder"));
		Assert.Equal("BossFight", stage.game.currentPhase);

		TouchBossTrigger(stage);
		Host.Frame();
		// The panel appears on the next frame instead of after 3 s.
		Assert.True(stage.centerAnchor.transform.Find("BossStartPanel(Clone)"));
		// The fight starts between 4.0 s and 4.1 s after the touch, with no dialog and the player
		// running.
		Host.RunSeconds(3.9f);
		Assert.False(BenjaminOf().canHit);
		Host.RunSeconds(0.2f);
		Assert.True(BenjaminOf().canHit);
		Assert.False(stage.dialog.isVisible);
		Assert.False(stage.player.stopRunning);
		Assert.Empty(Host.errors);
	}

	static benjaminActionTrigger ActionTrigger(BenjaminAction action)
	{
		var trigger = Make<benjaminActionTrigger>("BenjaminActionTrigger");
		trigger.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		// The action the trigger makes Benjamin do on contact.
		trigger.triggerType = action;
		return trigger;
	}

	[Fact]
	public void ActionTriggersMakeBenjaminJumpOrAttackWithANoteThatHurtsThePlayerOrIsPunchedAway()
	{
		var stage = Stage(1, 0, Benjamin);
		Enter(stage);
		var benjamin = BenjaminOf();
		var jump = ActionTrigger(BenjaminAction.Jump);
		var attack = ActionTrigger(BenjaminAction.Attack);

		// The trigger ignores the player's collider.
		jump.SendMessage("OnTriggerEnter", stage.playerCollider);
		Assert.Equal(0f, benjamin.rigidbody.velocity.y);
		jump.SendMessage("OnTriggerEnter", benjamin.collider);
		// On Benjamin's collider, the jump sets his vertical velocity to 20 and plays "Jump".
		Assert.Equal(20f, benjamin.rigidbody.velocity.y);
		Assert.Equal("Jump", BodyOf(benjamin, "BenjaminBody").playing.Single());

		attack.SendMessage("OnTriggerEnter", benjamin.collider);
		// The note appears between 0.8 s and 1.0 s after the attack trigger.
		Host.RunSeconds(0.8f);
		Assert.Empty(All<BenjaminAttackNoteControl>());
		Host.RunSeconds(0.2f);
		var note = All<BenjaminAttackNoteControl>().Single();
		Vector3 start = note.transform.position;
		Host.Frame();
		// One frame later the note is nearer the player than where it started.
		Assert.True(Vector3.Distance(note.transform.position, stage.player.transform.position) < Vector3.Distance(start, stage.player.transform.position));
		note.SendMessage("OnTriggerEnter", stage.playerCollider);
		// A note hit costs one health (20 to 19) and removes the note.
		Assert.Equal(19f, stage.game.playerHealth);
		Assert.Empty(All<BenjaminAttackNoteControl>());

		Host.RunSeconds(1f);
		attack.SendMessage("OnTriggerEnter", benjamin.collider);
		Host.RunSeconds(1f);
		note = All<BenjaminAttackNoteControl>().Single();
		// A fist in its way removes the note and costs the player nothing.
		note.SendMessage("OnTriggerEnter", Limb(stage, "Fist"));
		Assert.Empty(All<BenjaminAttackNoteControl>());
		Assert.Equal(19f, stage.game.playerHealth);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FistAndFootHitsLowerBenjaminsHealthAndHisDeathClearsTheStage()
	{
		var stage = Stage(1, 0, Benjamin);
		ReachBossPhase(stage);
		TouchBossTrigger(stage);
		var benjamin = BenjaminOf();
		Host.RunSeconds(3f);
		// Both collisions are made once and sent again and again below.
		var fist = new Collision(Limb(stage, "Fist"));
		var foot = new Collision(Limb(stage, "Foot"));
		benjamin.SendMessage("OnCollisionEnter", fist);
		// A fist hit during the entrance leaves health at 400.
		Assert.Equal(400f, stage.game.getBossHealth());

		Host.RunSeconds(4.1f);
		ClickThroughDialog(stage);
		benjamin.SendMessage("OnCollisionEnter", fist);
		benjamin.SendMessage("OnCollisionEnter", foot);
		// A fist and a foot at 10 each: 400 becomes 380 and the bar 0.95.
		Assert.Equal(380f, stage.game.getBossHealth());
		Assert.Equal(0.95f, BossBar(stage), 3);

		// Thirty-eight more alternating hits take the remaining 380 to 0.
		for (int i = 0; i < 38; i++) benjamin.SendMessage("OnCollisionEnter", i % 2 == 0 ? fist : foot);
		Assert.Equal(0f, stage.game.getBossHealth());
		Assert.Equal("KO", BodyOf(benjamin, "BenjaminBody").playing.Single());
		// By 1.7 s after the KO the pause button is hidden, the boss is kinematic, the kill and
		// clear flags are 1 and the clear panel shows.
		Host.RunSeconds(1.7f);
		Assert.False(stage.pauseButton.activeSelf);
		Assert.True(benjamin.rigidbody.isKinematic);
		Assert.Equal(1, PlayerPrefs.GetInt("BossKilled1"));
		Assert.Equal(1, PlayerPrefs.GetInt("StageClear1Bravoman"));
		Assert.True(stage.stageClearPanel.activeSelf);
		Assert.Empty(Host.errors);
	}

	// ---- level 2: Pistol Daimyo ----

	static void PistolDaimyo(StageScene.Stage s)
	{
		var area = Make("PistolDaimyo MovementArea");
		// The movement area is the holder's parent; the crow test collects crows from it.
		area.AddComponent<PistolDaimyoMovementAreaControl>();
		var holder = Make("PistolDaimyo Holder", area);
		holder.layer = 25;
		// A kinematic trigger: hits come as OnTriggerEnter, not collisions.
		holder.AddComponent<Rigidbody>().isKinematic = true;
		holder.AddComponent<SphereCollider>().isTrigger = true;
		holder.AddComponent<AudioSource>();
		holder.AddComponent<Animation>();
		// The hover loop sound is a separate child with its own AudioSource.
		Make("HoverLoopSound", holder).AddComponent<AudioSource>();
		var daimyo = holder.AddComponent<PistolDaimyoController>();
		StageScene.Art(daimyo);
		daimyo.pistolDaimyoAnimationTransform = Animated("PistolDaimyoBody").transform;
		// Two cannonball prefabs; the first test checks that the opening shots are all the large
		// one.
		daimyo.cannonball = Cannonball("Cannonball");
		daimyo.cannonballLarge = Cannonball("CannonballLarge");

		// A crow: CrowDemonControl on the holder, its BoneAnimation on child 0; solid, so the special's cast meets it.
		var crow = Host.Prefab("CrowHolder");
		// Layer 26, the same layer as the cannonballs.
		crow.layer = 26;
		crow.AddComponent<SphereCollider>();
		crow.AddComponent<Animation>();
		crow.AddComponent<AudioSource>();
		Make("Crow", crow).AddComponent<BoneAnimation>();
		StageScene.Art(crow.AddComponent<CrowDemonControl>());
		// Crows are made from this template when the boss summons them.
		daimyo.crowHolderTemplate = crow.transform;
	}

	static Transform Cannonball(string name)
	{
		var ball = Host.Prefab(name);
		ball.layer = 26;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<cannonballControl>();
		return ball.transform;
	}

	static PistolDaimyoController DaimyoOf() { return (PistolDaimyoController)UnityEngine.Object.FindObjectOfType(typeof(PistolDaimyoController)); }

	static T[] All<T>() where T : Component
	{
		// Only objects the find returns are counted; the missile test treats a deactivated missile
		// as gone from this list.
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	// Runs the boss's clips as their animation data would: each attack clip raises its shot trigger, then "End".
	static void RunDaimyo(PistolDaimyoController daimyo, float seconds)
	{
		// Frames run until the given seconds of game time have passed.
		var body = BodyOf(daimyo, "PistolDaimyoBody");
		float end = Time.time + seconds;
		while (Time.time < end)
		{
			Host.Frame();
			// A playing Heavy ATK clip gets FireLarge then End, so each attack fires and ends
			// within the frame it started.
			if (body.playing.Contains("Heavy ATK")) { body.RaiseUserTrigger("FireLarge"); body.RaiseUserTrigger("End"); }
			// Playing holds whole clip names, so this check does not match "Heavy ATK".
			if (body.playing.Contains("ATK")) { body.RaiseUserTrigger("Fire"); body.RaiseUserTrigger("End"); }
		}
	}

	[Fact]
	public void PistolDaimyosCycleFiresOnItsClipTriggersAndSummonsThreeCrowsThatDive()
	{
		var stage = Stage(2, 0, PistolDaimyo);
		Enter(stage);
		var daimyo = DaimyoOf();
		// The boss has shown its life bar at full scale.
		Assert.Equal(Vector3.one, GameObject.Find("BossLife").transform.localScale);
		var crows = All<CrowDemonControl>();
		Assert.Empty(crows);

		// In the first 5.6 s there are five shots, all large, at (-13, 5, 0).
		RunDaimyo(daimyo, 5.6f);
		var shots = All<cannonballControl>();
		Assert.Equal(5, shots.Length);
		Assert.All(shots, b => Assert.Equal(new Vector3(-13, 5, 0), b.rigidbody.velocity));
		Assert.All(shots, b => Assert.StartsWith("CannonballLarge", b.name));

		RunDaimyo(daimyo, 4.5f);
		// Searched with inactive objects included under the movement area, so crows are counted
		// whether shown or not.
		crows = daimyo.transform.parent.GetComponentsInChildren<CrowDemonControl>(true);
		Assert.Equal(3, crows.Length);
		Assert.All(crows, c => Assert.False(c.dead));
		Assert.All(crows, c => Assert.True(c.gameObject.activeSelf));
		RunDaimyo(daimyo, 3f);
		// After 3 s more, each of the three crows plays one of Crow1 to Crow3Animation.
		Assert.Equal(3, crows.Count(c => Enumerable.Range(1, 3).Any(n => c.animation.IsPlaying("Crow" + n + "Animation"))));

		RunDaimyo(daimyo, 0.5f);
		// Half a second later there is one shot at (-13, -2, 0).
		Assert.Single(All<cannonballControl>(), b => b.rigidbody.velocity == new Vector3(-13, -2, 0));
		Assert.Empty(Host.errors);
	}

	// Pistol Daimyo's fight after the entrance, run until his crows have all dived at the player.
	static CrowDemonControl[] DivingCrows(StageScene.Stage stage)
	{
		Enter(stage);
		// 13.1 s is the 5.6 + 4.5 + 3 of the first Daimyo test, by which time the crows are
		// diving.
		RunDaimyo(DaimyoOf(), 13.1f);
		return All<CrowDemonControl>();
	}

	[Fact]
	public void ADivingCrowHurtsThePlayerOnceAndDiesWhenPunchedOrHitByTheSpecialThenComesBackOnTheNextSummon()
	{
		var stage = Stage(2, 0, PistolDaimyo);
		var crows = DivingCrows(stage);
		crows[0].SendMessage("OnTriggerEnter", stage.playerCollider);
		// The same crow touches twice but takes only one point.
		crows[0].SendMessage("OnTriggerEnter", stage.playerCollider);
		Assert.Equal(19f, stage.game.playerHealth);
		// Ends the player's hurt clip so the later punch is not blocked.
		EndPlayerClip(stage);

		var fist = Limb(stage, "Fist");
		// A fist that is not punching does not kill; after punch(0, 10) the same fist does.
		crows[1].SendMessage("OnTriggerEnter", fist);
		Assert.False(crows[1].dead);
		stage.player.punch(0, 10);
		crows[1].SendMessage("OnTriggerEnter", fist);
		Assert.True(crows[1].dead);

		// The dive brings the crow beside the player, where the special's blast reaches it.
		crows[2].transform.position = stage.player.transform.position + new Vector3(2, 1, 0);
		Host.RunSeconds(1f);
		// A full meter, then pressing the special button; the crow beside the player is dead 1.5 s
		// later.
		stage.player.SpecialMeter = 100;
		Host.Press(stage.specialButton, true);
		Host.RunSeconds(1.5f);
		Assert.True(crows[2].dead);
		// The punched crow has been deactivated by now.
		Assert.False(crows[1].gameObject.activeSelf);

		// The cycle comes round to the next summon (about 7 s of shots, then the crows gather).
		RunDaimyo(DaimyoOf(), 13f);
		// The next summon brings every crow back alive and active.
		Assert.All(crows, c => Assert.False(c.dead));
		Assert.All(crows, c => Assert.True(c.gameObject.activeSelf));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(true, 12, 20)]
	[InlineData(false, 0, 19)]
	public void ACannonballHurtsThePlayerUnlessParriedAndAParriedOneRaisesTheMeterBy12(bool parry, int meter, float health)
	{
		var stage = Stage(2, 0, PistolDaimyo);
		Enter(stage);
		// 0.3 s is enough for exactly one shot.
		RunDaimyo(DaimyoOf(), 0.3f);
		var ball = All<cannonballControl>().Single();
		stage.player.SpecialMeter = 0;
		// The parry is held before the contact arrives.
		if (parry) Host.Press(stage.parryButton, true);

		// The contact point is the player's position.
		ball.SendMessage("OnCollisionEnter", new Collision(stage.playerCollider, new ContactPoint { point = stage.player.transform.position }));
		Host.Frame();
		Assert.Equal(meter, stage.player.SpecialMeter);
		Assert.Equal(health, stage.game.playerHealth);
		// The ball is removed whether it was parried or not.
		Assert.Empty(All<cannonballControl>());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FistFootAndFaceHitsLowerPistolDaimyosHealthALimbOnlyOncePerSwingGoingOutUntilHeDies()
	{
		var stage = Stage(2, 0, PistolDaimyo);
		var fist = Limb(stage, "Fist");
		var face = Limb(stage, "Face");
		ReachBossPhase(stage);
		TouchBossTrigger(stage);
		var daimyo = DaimyoOf();
		Host.Frame();
		// A face hit during the entrance leaves health at 300.
		daimyo.SendMessage("OnTriggerEnter", face);
		Assert.Equal(300f, stage.game.getBossHealth());
		Host.RunSeconds(7.1f);
		ClickThroughDialog(stage);

		daimyo.SendMessage("OnTriggerEnter", fist);
		// A fist that is not punching does nothing.
		Assert.Equal(300f, stage.game.getBossHealth());
		stage.player.punch(0, 10);
		daimyo.SendMessage("OnTriggerEnter", fist);
		// Sent twice during one punch, it counts once: 300 becomes 290.
		daimyo.SendMessage("OnTriggerEnter", fist);
		Assert.Equal(290f, stage.game.getBossHealth());
		Host.RunSeconds(1f);
		stage.player.kick(0, 10);
		daimyo.SendMessage("OnTriggerEnter", Limb(stage, "Foot"));
		// A kick's foot takes another 10, leaving 280.
		Assert.Equal(280f, stage.game.getBossHealth());
		daimyo.SendMessage("OnTriggerEnter", face);
		daimyo.SendMessage("OnTriggerEnter", face);
		// The face counts every time: two hits take 20, leaving 260, and the bar is 260/300.
		Assert.Equal(260f, stage.game.getBossHealth());
		Assert.Equal(260f / 300f, BossBar(stage), 3);

		// Twenty-six more face hits at 10 take 260 to 0.
		for (int i = 0; i < 26; i++) daimyo.SendMessage("OnTriggerEnter", face);
		Assert.Equal(0f, stage.game.getBossHealth());
		Assert.Equal("Death", BodyOf(daimyo, "PistolDaimyoBody").playing.Single());
		// At death the boss turns gravity on and falls.
		Assert.True(daimyo.rigidbody.useGravity);
		Host.RunSeconds(1.7f);
		Assert.Equal(1, PlayerPrefs.GetInt("BossKilled2"));
		Assert.Equal(1, PlayerPrefs.GetInt("StageClear2Bravoman"));
		Assert.Empty(Host.errors);
	}

	// ---- level 3: Dr. Bomb's Binja Machine ----

	static void BinjaMachine(StageScene.Stage s)
	{
		var holder = Make("BinjaMachine Holder");
		holder.transform.position = StageScene.Start + new Vector3(30, 0, 0);
		holder.AddComponent<BoxCollider>().isTrigger = true;
		holder.AddComponent<AudioSource>();
		var machine = holder.AddComponent<BinjaMachineControl>();
		StageScene.Art(machine);
		machine.binjaMachineAnimationTransform = Animated("BinjaMachineBody", "Jaw", "Missile Bay", "HeadScrew", "DrB Head").transform;

		var missile = Host.Prefab("Missile");
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<Renderer>();
		missile.AddComponent<CapsuleCollider>();
		missile.AddComponent<MissileControl>();
		// The effects manager makes missiles from this prefab.
		Effects().missilePrefab = missile.transform;
		// The machine's binja waves come from this pool.
		PoolManager.Pools["BinjaBodies"].AddPrefab(BinjaPrefab());
	}

	// The "BinjaBodies" pool's "BinjaHolder" prefab (BinjaControl), with the children a level's binja has.
	static Transform BinjaPrefab()
	{
		var holder = Host.Prefab("BinjaHolder");
		// The tag and layer 9 match the binjas placed by the stage.
		holder.tag = "BinjaHolder";
		holder.layer = 9;
		holder.AddComponent<Rigidbody>();
		holder.AddComponent<BoxCollider>();
		holder.AddComponent<AudioSource>();
		var trigger = Make("BehaviorTrigger Collider", holder);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		trigger.AddComponent<BinjaBehaviorTriggerControl>();
		Make("Approach Collider", holder).AddComponent<BoxCollider>().isTrigger = true;
		// Names built from the enum give TopCollider and BottomCollider, which the binja tests
		// look up.
		foreach (var part in new[] { BodyPart.Top, BodyPart.Bottom })
		{
			var hit = Make(part + "Collider", holder);
			hit.AddComponent<BoxCollider>().isTrigger = true;
			hit.AddComponent<BinjaCollisionController>().bodyPart = part;
		}
		var body = Make("BodyCollider", holder);
		body.AddComponent<BoxCollider>().isTrigger = true;
		body.AddComponent<BinjaBodyColliderControl>();
		var pad = Make("LandingPad", holder);
		pad.AddComponent<BoxCollider>().isTrigger = true;
		pad.AddComponent<BinjaLandingPadColliderControl>();
		var bar = Host.Prefab("BinjaLifeBar");
		// The bar's LifeFG child is the sprite whose fill the binja tests read.
		Make("LifeFG", bar).AddComponent<UISprite>();
		var binja = holder.AddComponent<BinjaControl>();
		binja.healthBarPrefab = bar.transform;
		// Explosion parts come from the Effects pool's "BinjaParts" prefab.
		binja.explosionPrefab = PoolManager.Pools["Effects"].prefabs["BinjaParts"];
		return holder.transform;
	}

	static BinjaMachineControl MachineOf() { return (BinjaMachineControl)UnityEngine.Object.FindObjectOfType(typeof(BinjaMachineControl)); }

	// A hit on one of the machine's bone colliders, as SmoothMoves reports it.
	static void HitBone(BoneAnimation body, string bone, Collider other)
	{
		// An ENTER event on the named bone, with the closest point set to the body's position.
		body.RaiseColliderTrigger(new ColliderTriggerEvent
		{
			triggerType = ColliderTriggerEvent.TRIGGER_TYPE.ENTER, boneName = bone, otherCollider = other,
			otherColliderClosestPointToBone = body.transform.position
		});
	}

	[Fact]
	public void TheBinjaMachineSendsAJumperWaveAndFiresPunchableMissilesFromTheEffectsPool()
	{
		var stage = Stage(3, 0, BinjaMachine);
		Enter(stage);
		// The player is held at the end of the entrance and running again within 5 s.
		Assert.True(stage.player.stopRunning);
		Host.RunSeconds(5f);
		Assert.False(stage.player.stopRunning);
		Assert.Empty(Host.errors);
		var binjas = All<BinjaControl>();
		Assert.NotEmpty(binjas);
		Host.RunSeconds(4.5f);
		binjas = All<BinjaControl>();
		// By 9.5 s there are five binjas, all Jumpers, each marked as coming from the machine.
		Assert.Equal(5, binjas.Length);
		Assert.All(binjas, b => Assert.Equal(BinjaTypes.Jumper, b.binjaType));
		Assert.All(binjas, b => Assert.True(b.fromBinjaMachine));

		Assert.Empty(All<MissileControl>());
		// By 36 s there are three missiles, each falling at (-7, -4, 0).
		Host.RunSeconds(26.5f);
		var missiles = All<MissileControl>();
		Assert.Equal(3, missiles.Length);
		Assert.All(missiles, m => Assert.Equal(new Vector3(-7, -4, 0), m.rigidbody.velocity));
		// A punched missile is deactivated at once, leaving two active.
		missiles[0].SendMessage("OnTriggerEnter", Limb(stage, "Fist"));
		Assert.False(missiles[0].gameObject.activeSelf);
		Assert.Equal(2, All<MissileControl>().Length);

		// The next volley, 35 s on, takes the punched missile back out of the pool.
		Host.RunSeconds(35f);
		// Five missiles are active, and the punched one is reused.
		Assert.Equal(5, All<MissileControl>().Length);
		Assert.True(missiles[0].gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void JawHitsStunTheMachineWithoutTouchingTheBossBarWhileHeadScrewHitsLowerIt()
	{
		var stage = Stage(3, 0, BinjaMachine);
		Enter(stage);
		var body = BodyOf(MachineOf(), "BinjaMachineBody");
		var fist = Limb(stage, "Fist");
		HitBone(body, "HeadScrew", fist);
		// A hit during the entrance leaves health at 400.
		Assert.Equal(400f, stage.game.getBossHealth());

		Host.RunSeconds(5.5f);
		// Twelve jaw hits stun the machine; health and bar stay full.
		for (int i = 0; i < 12; i++) HitBone(body, "Jaw", fist);
		Assert.Contains("Machine Stun", body.playing);
		Assert.Equal(400f, stage.game.getBossHealth());
		Assert.Equal(1f, BossBar(stage));

		HitBone(body, "HeadScrew", fist);
		HitBone(body, "HeadScrew", Limb(stage, "Face"));
		// A fist and a face each take 10 off the head screw: 400 becomes 380 and the bar 0.95.
		Assert.Equal(380f, stage.game.getBossHealth());
		Assert.Equal(0.95f, BossBar(stage), 3);
		Assert.Empty(Host.errors);
	}

	// Below a fifth of its health every wave the machine sends instead of charging is of the harder binjas.
	[Fact]
	public void AtLowHealthTheBinjaMachineSendsHarderBinjas()
	{
		var stage = Stage(3, 0, BinjaMachine);
		Enter(stage);
		Host.RunSeconds(5.5f);
		var body = BodyOf(MachineOf(), "BinjaMachineBody");
		// Thirty-three hits at 10 take 400 to 70, under 80, a fifth of it.
		for (int i = 0; i < 33; i++) HitBone(body, "HeadScrew", Limb(stage, "Fist"));
		Assert.True(stage.game.getBossHealth() < 80);

		// Waits for any Aggro or KatanaRunAndJump binja, the harder types.
		Assert.True(Host.RunUntil(() => All<BinjaControl>().Any(b => b.binjaType == BinjaTypes.Aggro || b.binjaType == BinjaTypes.KatanaRunAndJump), 30 * 120));
		Assert.Empty(Host.errors);
	}

	// ---- level 4: Zulu on the ground ----

	static void Zulu(StageScene.Stage s)
	{
		var holder = Make("ZuluGroundHolder");
		holder.transform.position = StageScene.Start + new Vector3(30, 0, 0);
		holder.AddComponent<AudioSource>();
		var zulu = holder.AddComponent<ZuluGroundControl>();
		StageScene.Art(zulu);
		zulu.ZuluAnimationTransform = Animated("ZuluBody", "main body").transform;
		// ZuluPart is a nested core part with its own "core 3" bone.
		zulu.ZuluPartsTransform = Animated("ZuluPart", "core 3").transform;
	}

	static ZuluGroundControl ZuluOf() { return (ZuluGroundControl)UnityEngine.Object.FindObjectOfType(typeof(ZuluGroundControl)); }

	[Fact]
	public void ZulusEntrancePlaysTheFinalBossTrackAndEightLowerBodyHitsOpenTheCoresWhoseHitsLowerTheBar()
	{
		// Character 6; the level-4 test below shows character 0 never starts the fight.
		var stage = Stage(4, 6, Zulu);
		ReachBossPhase(stage);
		TouchBossTrigger(stage);
		var music = GameObject.Find("Music").GetComponent<MusicControl>();
		// Music switches to the final boss track at the trigger.
		Assert.Equal("alpha-finalboss", music.currentTrack);
		Assert.Equal("alpha-finalboss", music.audio.clip.name);
		Host.RunSeconds(7.1f);
		ClickThroughDialog(stage);

		var zulu = ZuluOf();
		var body = BodyOf(zulu, "ZuluBody");
		var torso = Limb(stage, "torso");
		// Each core part sits on the previous part's "core 3" bone, ending with the eye.
		var core1 = body.transform.Find("main body/ZuluPart(Clone)");
		var core2 = core1.Find("core 3/ZuluPart(Clone)");
		var eye = core2.Find("core 3/ZuluPart(Clone)");
		for (int i = 0; i < 3; i++) HitBone(body, "lower body", torso);
		// Three lower-body hits open nothing; the fourth opens the first core.
		Assert.False(core1.gameObject.activeSelf);
		HitBone(body, "lower body", torso);
		Assert.True(core1.gameObject.activeSelf);
		for (int i = 0; i < 3; i++) HitBone(body, "lower body", torso);
		Assert.True(core2.gameObject.activeSelf);
		Assert.False(eye.gameObject.activeSelf);
		HitBone(body, "lower body", torso);
		// The eighth hit opens the eye.
		Assert.True(eye.gameObject.activeSelf);
		// Lower-body hits do not touch health, which stays at 504.
		Assert.Equal(504f, stage.game.getBossHealth());

		// Hitting the eye's "core 3" bone takes 10: 504 becomes 494.
		HitBone(eye.GetComponent<BoneAnimation>(), "core 3", torso);
		Assert.Equal(494f, stage.game.getBossHealth());
		Assert.Equal(494f / 504f, BossBar(stage), 3);
		Assert.Empty(Host.errors);
	}

	// Breaking the three eye shells knocks Zulu out for 10 s, then it revives; shell hits during the knockout do not
	// knock it out again, so the core the player opens after it revives stays open.
	[Fact]
	public void ShellHitsWhileZuluIsKnockedOutDoNotUndoTheProgressAfterItRevives()
	{
		var stage = Stage(4, 6, Zulu);
		Enter(stage);
		var body = BodyOf(ZuluOf(), "ZuluBody");
		var torso = Limb(stage, "torso");
		var core1 = body.transform.Find("main body/ZuluPart(Clone)");
		// Three hits each on shells 01 and 02, then shell 03 until KO plays.
		for (int i = 0; i < 3; i++) { HitBone(body, "eyeshell 01", torso); HitBone(body, "eyeshell 02", torso); }
		while (!body.playing.Contains("KO")) HitBone(body, "eyeshell 03", torso);
		Host.RunSeconds(5f);
		// A shell hit five seconds into the knockout.
		HitBone(body, "eyeshell 01", torso);
		Host.RunSeconds(6f);
		// Eleven seconds after it, the knockout has ended and "revive" plays.
		Assert.Equal("revive", body.playing.Single());
		body.RaiseUserTrigger("End");
		// After the revive, four lower-body hits open the first core, and it is still open 5 s
		// later.
		for (int i = 0; i < 4; i++) HitBone(body, "lower body", torso);
		Host.RunSeconds(5f);
		Assert.True(core1.gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OnLevel4OnlyBravoMasterHasABossDialogSoForAnyoneElseTheFightNeverStarts()
	{
		var stage = Stage(4, 0, Zulu);
		Enter(stage);
		// With character 0 no dialog shows, the core hit does nothing and the player stays held.
		Assert.False(stage.dialog.isVisible);
		HitBone(BodyOf(ZuluOf(), "ZuluBody"), "core 3", Limb(stage, "torso"));
		Assert.Equal(504f, stage.game.getBossHealth());
		Assert.True(stage.player.stopRunning);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void InTimeTrialZuluSendsNoFlyersAtDifficulty1(int difficulty, bool flyers)
	{
		var stage = Stage(4, 0, Zulu, difficulty);
		TouchBossTrigger(stage);
		// Difficulty 1 must produce no MiniZuluFlyer within the limit; difficulty 2 must produce
		// one.
		Assert.Equal(flyers, Host.RunUntil(() => All<BinjaFlyerControl>().Any(f => f.name == "MiniZuluFlyer(Clone)"), 300));
		Assert.Empty(Host.errors);
	}
}
