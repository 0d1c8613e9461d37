/*
 * Plays the space level frame by frame and checks its timeline, its damage rules and the Zulu boss
 * fight. SpaceScene builds the prefabs SpaceGameControl spawns. Helpers such as Live, Touch,
 * Collide, Tap and Drift then drive them, and frame limits are written as seconds times 30 frames.
 * RunToZulu waits for Zulu and raises its fade-in trigger. RunZulu then fires the clip-end trigger
 * once a second so Zulu's attacks keep cycling.
 */
using System;
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;
using static Submarine;

// J25: the space level ("SpaceScene", SpaceGameControl) with the Zulu space boss.
public class SpaceTests : GameTest
{
	// The space scene's own objects: mines, asteroids ("SpaceRock", found in the pool by name) and Zulu with its minions,
	// eye sparks and lasers (a laser carries the Water Bomber's collision marker, which is what hurts the player).
	static SpaceGameControl SpaceScene()
	{
		return Build<SpaceGameControl, SpacePlayerControl>(control =>
		{
			var mine = Prefab<SpaceMineControl>("SpaceMine");
			Trigger(mine.gameObject);
			mine.gameObject.AddComponent<Renderer>();
			control.spaceMineTransform = mine.transform;

			var rock = Prefab<SpaceRockControl>("SpaceRock");
			Trigger(rock.gameObject);
			rock.gameObject.AddComponent<Renderer>();
			rock.gameObject.AddComponent<tk2dSprite>();
			PoolManager.Pools["UnderwaterObjects"].AddPrefab(rock.transform);
			control.rockTransform = rock.transform;

			var zulu = Prefab<ZuluSpaceControl>("ZuluSpace");
			zulu.gameObject.AddComponent<BoneAnimation>();
			zulu.gameObject.AddComponent<Renderer>();
			zulu.gameObject.AddComponent<AudioSource>();
			// Zulu gets six eye children, Eye L 1 to 3 and Eye R 1 to 3; torpedo hits are raised
			// against these bone names.
			foreach (var side in new[] { "L", "R" })
				for (int i = 1; i <= 3; i++) Host.Child(zulu.gameObject, "Eye " + side + " " + i);
			var mini = Prefab<MiniZuluControl>("MiniZulu");
			mini.gameObject.AddComponent<BoneAnimation>();
			mini.gameObject.AddComponent<Rigidbody>();
			mini.gameObject.AddComponent<SphereCollider>();
			mini.gameObject.AddComponent<Renderer>();
			zulu.miniZuluPrefab = mini.transform;
			var spark = Prefab<SpaceLaserControl>("EyeSpark");
			spark.gameObject.AddComponent<BoneAnimation>();
			spark.gameObject.AddComponent<Renderer>();
			zulu.sparkPrefab = spark.transform;
			var laser = Prefab<SpaceLaserControl>("ZuluLaser");
			laser.gameObject.AddComponent<Renderer>();
			laser.gameObject.AddComponent<CapsuleCollider>().isTrigger = true;
			laser.gameObject.AddComponent<WaterBomberCollisionControl>().internalDetector = true;
			zulu.spaceLaserPrefab = laser.transform;
			control.zuluTransform = zulu.transform;
		});
	}

	static ZuluSpaceControl RunToZulu()
	{
		// Zulu must appear within 70 s; one frame is run before the fade-in trigger so the new
		// object has started.
		Assert.True(Host.RunUntil(() => Live<ZuluSpaceControl>().Length > 0, 70 * 30));
		var zulu = Live<ZuluSpaceControl>()[0];
		Host.Frame();
		zulu.GetComponent<BoneAnimation>().RaiseUserTrigger("fade in done");
		return zulu;
	}

	// Runs Zulu's fight until done holds (at most 30 s); its clips (each ends with a user trigger) last a second.
	static bool RunZulu(ZuluSpaceControl zulu, Func<bool> done)
	{
		return Host.RunUntil(() =>
		{
			// The clip-end trigger fires on every 30th frame, one second apart.
			if (Host.frameCount % 30 == 0) zulu.GetComponent<BoneAnimation>().RaiseUserTrigger("clip end");
			return done();
		}, 30 * 30);
	}

	[Fact]
	public void LevelStartsPausedUnderItsBannerThenSendsMinesAndRocksAndZuluAt55Seconds()
	{
		var control = SpaceScene();
		Host.Frame();
		// The level opens paused under its banner and must be running by 4.1 s.
		Assert.True(control.GetPaused());
		Assert.Equal("title_text_space", Label("LabelTop"));
		Assert.False(GameObject.Find("BossHealthPanel"));

		Host.RunSeconds(4.1f);
		Assert.False(control.GetPaused());
		// Within 40 s of running, at least three mines and at least one rock must be live.
		Assert.True(Host.RunUntil(() => Live<SpaceMineControl>().Length >= 3 && Live<SpaceRockControl>().Length > 0, 40 * 30));

		// RunSeconds takes a duration, so subtracting Time.time stops at 54.5 s of level time; the
		// boss header must appear between then and 55.5 s.
		Host.RunSeconds(54.5f - Time.time);
		int mines = Live<SpaceMineControl>().Length;
		Assert.Empty(Live<ZuluSpaceControl>());
		Host.RunSeconds(1f);
		Assert.Equal("title_text_space_bossheader", Label("LabelMiddle"));
		Assert.True(GameObject.Find("BossHealthPanel"));

		var zulu = RunToZulu();
		Assert.Equal("ZuluPosHolder", zulu.transform.parent.name);
		// The live mine count taken at 54.5 s is still the same once Zulu is in place.
		Assert.Equal(mines, Live<SpaceMineControl>().Length);
		Assert.Equal(1f, Health());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TenMineHitsKnockThePlayerOutAndOpenTheKOScreen()
	{
		SpaceScene();
		var player = Player();
		// Each mine touch takes 0.1 of the player's health, so after hit n health reads 1 - n /
		// 10; the KO panel stays closed until the tenth hit empties it.
		for (int hit = 1; hit <= 10; hit++)
		{
			Assert.True(Host.RunUntil(() => Live<SpaceMineControl>().Length > 0, 10 * 30));
			Assert.Null(GameObject.Find("KOPanel(Clone)"));
			Touch(Live<SpaceMineControl>()[0], player);
			Assert.Equal(1f - hit / 10f, Health(), 3);
		}
		// The KO screen opens a frame after health reaches 0, parented under GUI, with its right
		// anchor tied to the UI camera.
		Host.Frame();
		var ko = GameObject.Find("KOPanel(Clone)");
		Assert.True(ko.GetComponent<KOScreenControl>().screenOpen);
		Assert.Equal("GUI", ko.transform.parent.name);
		Assert.Same(GameObject.Find("UICamera").GetComponent<Camera>(), ko.transform.Find("AnchorRight").GetComponent<UIAnchor>().uiCamera);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PlayerHasSixTorpedoesThatRechargeOnceTheLevelRunsAndBreakMines()
	{
		SpaceScene();
		Host.Frame();
		// Eight taps before the level runs fire only six torpedoes.
		for (int i = 0; i < 8; i++) Tap(true);
		Assert.Equal(6, Live<TorpedoControl>().Length);

		Assert.True(Host.RunUntil(() => Live<SpaceMineControl>().Length > 0, 10 * 30));
		// By the time the first mine is live those six are gone, and a tap fires exactly one more.
		Assert.Empty(Live<TorpedoControl>());
		Tap(true);
		var torpedo = Live<TorpedoControl>().Single();
		var mine = Live<SpaceMineControl>()[0];
		// A torpedo touching a mine deactivates it, and the player's health stays full.
		Touch(mine, torpedo);
		Assert.False(mine.gameObject.activeSelf);
		Assert.Equal(1f, Health());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ZulusLasersAndMiniZulusHurtThePlayer()
	{
		SpaceScene();
		var zulu = RunToZulu();
		var player = Player();
		Assert.True(RunZulu(zulu, () => Live<WaterBomberCollisionControl>().Length > 0));
		var laser = Live<WaterBomberCollisionControl>()[0].collider;
		for (int i = 0; i < 15; i++)
		{
			// OnTriggerStay is sent once per frame for 15 frames; the laser costs 0.05 in all,
			// about 0.0033 a frame.
			player.SendMessage("OnTriggerStay", laser);
			Host.Frame();
		}
		Assert.Equal(0.95f, Health(), 2);

		Assert.True(RunZulu(zulu, () => Live<MiniZuluControl>().Length > 0));
		float before = Health();
		var mini = Live<MiniZuluControl>()[0];
		// A mini Zulu collision costs exactly 0.1 and disables its collider.
		Collide(mini, player);
		Assert.Equal(before - 0.1f, Health(), 3);
		Assert.False(mini.collider.enabled);
		Assert.Empty(Host.errors);
	}

	// Zulu shifts between two places, each shift a 3 s tween after a 3 to 5 s wait.
	[Fact]
	public void EachOfZulusShiftsTakesThreeSeconds()
	{
		SpaceScene();
		var holder = RunToZulu().transform.parent;
		// The holder moves between z near 14 and z near 5. The test waits for it to reach 14 and
		// to leave it, then times the move down to 5, which must take 2.8 to 3.2 s.
		Assert.True(Host.RunUntil(() => holder.localPosition.z > 13.99f, 10 * 30));
		Assert.True(Host.RunUntil(() => holder.localPosition.z < 13.99f, 6 * 30));
		float start = Time.time;
		Assert.True(Host.RunUntil(() => holder.localPosition.z < 5.01f, 10 * 30));
		Assert.InRange(Time.time - start, 2.8f, 3.2f);
		Assert.Empty(Host.errors);
	}

	// A mini Zulu left 30 units behind goes back to the pool with its lane checks stopped: sent out again, it holds its
	// height through its flight's first leg, as its lane checks start 3 s after it is spawned.
	[Fact]
	public void AMiniZuluLeftBehindComesBackWithoutItsOldLaneChecks()
	{
		SpaceScene();
		var zulu = RunToZulu();
		Assert.True(RunZulu(zulu, () => Live<MiniZuluControl>().Length > 0));
		var mini = Live<MiniZuluControl>()[0];
		// Drift is called every frame until the mini Zulu is left behind and deactivated.
		Assert.True(Host.RunUntil(() => { Drift(); return !mini.gameObject.activeSelf; }, 20 * 30));
		Assert.True(RunZulu(zulu, () => mini.gameObject.activeSelf));
		float y = mini.transform.localPosition.y;
		// RunUntil must time out: for 27 frames, under one second, the sent-out-again mini Zulu
		// keeps its height.
		Assert.False(Host.RunUntil(() => mini.transform.localPosition.y != y, 27));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TorpedoHitsTakeZulusHealthAndItsDefeatLoadsGameScene4()
	{
		var control = SpaceScene();
		var zulu = RunToZulu();
		Tap(true);
		var torpedo = Live<TorpedoControl>()[0];
		var bones = zulu.GetComponent<BoneAnimation>();
		for (int hit = 1; hit <= 130; hit++)
		{
			// Every hit is a collider enter on bone Eye L 1 by the same torpedo. Boss health still
			// reads 1 after 129 hits, and no level is queued during the 6 s run after them.
			bones.RaiseColliderTrigger(new ColliderTriggerEvent { triggerType = ColliderTriggerEvent.TRIGGER_TYPE.ENTER, boneName = "Eye L 1", tag = "left", otherCollider = torpedo.collider });
			if (hit == 129)
			{
				Assert.Equal(1f, control.getBossHealth());
				Host.RunSeconds(6f);
				Assert.Equal("", PlayerPrefs.GetString("levelToLoad"));
			}
		}
		// The 130th hit takes boss health to 0. The levelLoader scene loads between 4.9 s and 10
		// frames later, with GameScene 4 queued in levelToLoad.
		Assert.Equal(0f, control.getBossHealth());
		Host.RunSeconds(4.9f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "levelLoader", 10));
		Assert.Equal("GameScene 4", PlayerPrefs.GetString("levelToLoad"));
		Assert.Empty(Host.errors);
	}
}
