/*
 * Plays out the end of a land stage and checks what the end screens show and save. ClearStage sets
 * up level 4's stage clear, in story mode or as a boss time trial. KOStage sets up a stage whose
 * KO panel holds the continue and game-over buttons. Tally gives both the stage clear panel and
 * the game-over panel the layout StageClearScreenControl reads. Each test kills the boss or the
 * player, runs frames until the screen settles, and reads labels, PlayerPrefs keys and scene state
 * back. The run's part counts live in SharedState.partCount until an end screen adds them to the
 * PartCount keys.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J17, J18, J19: the end of a land stage: the stage clear tally (and the boss time trial the boss selector starts);
// KO, continue and game over.
public class StageEndTests : GameTest
{
	// A new session: achievements are loaded again from PlayerPrefs.
	public StageEndTests()
	{
		// Without this reset achievement progress from an earlier test would be reused instead of
		// read from PlayerPrefs.
		Achievements.initialized = false;
	}

	// The layout StageClearScreenControl finds by name (the stage clear panel and the game-over panel alike): its
	// labels, the parts grid ("BinjaPartParent(<Type>)" with "BinjaPart(<Type>)" and "Label"), the life bar, the
	// stars and the continue button.
	static void Tally(GameObject panel)
	{
		panel.AddComponent<UIPanel>();
		panel.AddComponent<AudioSource>();
		foreach (var label in new[] { "ScoreText", "ClearTimeText", "LabelTop", "LabelBottom", "PartsCollectedLabel", "ScoreLabel", "TimeLabel", "ClearTimeLabel" })
			Make<UILabel>(label, panel);
		Make<UISprite>("BGSprite", panel);
		// The part rows are placed relative to this list position, x -360, y -100.
		Make("PartsCollectedList", panel).transform.localPosition = new Vector3(-360, -100, 0);
		// One parent per BinjaPartsType value, named after it, so the tally finds each type's
		// sprite and count label.
		foreach (BinjaPartsType type in Enum.GetValues(typeof(BinjaPartsType)))
		{
			var parent = Make("BinjaPartParent(" + type + ")", panel);
			Make<UISprite>("BinjaPart(" + type + ")", parent);
			Make<UILabel>("Label", parent);
		}
		Make<UIFilledSprite>("LifeRemainingSpriteFill", panel);
		Make<UISprite>("LifeRemainingSpriteBackground", panel);
		for (int i = 1; i < 4; i++) Make<UISprite>("StarSprite" + i, panel);
		Button(panel, "ContinueButton");
		StageScene.Art(panel.AddComponent<StageClearScreenControl>());
	}

	static GameObject Button(GameObject parent, string name)
	{
		var button = Make(name, parent);
		button.AddComponent<BoxCollider>();
		button.AddComponent<UIButton>();
		return button;
	}

	// "Music" with the tracks the end screens play.
	static void Music()
	{
		var music = Make("Music");
		music.AddComponent<AudioSource>();
		// These track names are what MusicControl.instance.currentTrack reports once an end screen
		// plays.
		music.AddComponent<MusicControl>().tracks = new[] { new AudioClip { name = "StageClear" }, new AudioClip { name = "GameOver" } };
	}

	// The boss holder and the boss start trigger a stage holds: a time trial starts in the boss fight, and the platform
	// spawner then places the trigger.
	internal static void BossTrigger(string holder)
	{
		Make(holder);
		Make<BenjaminStartControl>("BossStartTrigger");
	}

	// The counts of this run, as binja kills leave them.
	static void Collected(int arms, int heads, int torsos = 0)
	{
		// Every type is zeroed first so counts from an earlier test do not carry over; torsos
		// default to 0.
		foreach (BinjaPartsType type in Enum.GetValues(typeof(BinjaPartsType))) SharedState.partCount[type] = 0;
		SharedState.partCount[BinjaPartsType.Arm] = arms;
		SharedState.partCount[BinjaPartsType.Head] = heads;
		SharedState.partCount[BinjaPartsType.Torso] = torsos;
	}

	static string Row(Transform panel, BinjaPartsType type)
	{
		// The count label of one part type's row: "x" plus a three-digit count, or empty when none
		// were collected.
		return panel.Find("BinjaPartParent(" + type + ")/Label").GetComponent<UILabel>().text;
	}

	// Level 4 (Zulu): no boss object, so no boss parts add to the run's counts. A time trial is started by a click on
	// its boss selector button. The stage clear's continue button goes home.
	static StageScene.Stage ClearStage(GameObject timeTrial = null)
	{
		// A GameObject converts to bool as not null, so passing a selector button makes this a
		// time trial.
		bool trial = timeTrial;
		Action<StageScene.Stage> scene = s =>
		{
			Tally(s.stageClearPanel);
			Make<UISprite>("BossSprite", s.stageClearPanel);
			s.stageClearPanel.transform.Find("ContinueButton").gameObject.AddComponent<goToLevelButton>().levelToLoad = "HomeScene";
			Music();
			// Only a time trial gets Zulu's holder and boss start trigger.
			if (trial) BossTrigger("ZuluGroundHolder");
		};
		// A time trial is entered through the clicked selector button; otherwise level 4 is loaded
		// in story mode.
		var stage = timeTrial ? StageScene.Enter(timeTrial, scene) : StageScene.Load(4, 0, scene);
		Host.Frame();
		return stage;
	}

	[Fact]
	public void BossDeathOpensTheStageClearTallyWhichCommitsTheRunsParts()
	{
		PlayerPrefs.SetInt("PartCountArm", 5);
		var stage = ClearStage();
		Collected(3, 1);
		// 504 damage kills level 4's boss in story mode, which matches the 504 * 1.5 time trial
		// health checked below.
		stage.game.damageBoss(504);
		var panel = stage.stageClearPanel.transform;
		var next = panel.Find("ContinueButton").gameObject;
		// The panel opens within 100 frames, but Continue stays hidden until the count finishes,
		// within 200 more.
		Assert.True(Host.RunUntil(() => panel.gameObject.activeSelf, 100));
		Assert.False(next.activeSelf);
		Assert.True(Host.RunUntil(() => next.activeSelf, 200));

		Assert.Equal("x003", Row(panel, BinjaPartsType.Arm));
		Assert.Equal("x001", Row(panel, BinjaPartsType.Head));
		Assert.Equal("", Row(panel, BinjaPartsType.Leg));
		Assert.Equal(new Vector3(-180, -100, -10), panel.Find("BinjaPartParent(Head)").localPosition);
		// The run's parts are added to the saved totals, 5 + 3 = 8 arms and 0 + 1 = 1 head, and
		// every run count goes back to 0.
		Assert.Equal(8, PlayerPrefs.GetInt("PartCountArm"));
		Assert.Equal(1, PlayerPrefs.GetInt("PartCountHead"));
		Assert.All(SharedState.partCount.Values, count => Assert.Equal(0, count));
		// A story clear of level 4 marks the boss killed and the stage cleared, and completes the
		// beat-the-game achievement.
		Assert.Equal(1, PlayerPrefs.GetInt("BossKilled4"));
		Assert.Equal(1, PlayerPrefs.GetInt("StageClear4Bravoman"));
		Assert.Equal(1, PlayerPrefs.GetInt("Beat_the_game_with_Bravo_Master_Completed"));
		Assert.Equal("ScreenIllo_Stage4Clear", GameObject.Find("BossSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Game_StageClear_Stage_Clear", panel.Find("LabelTop").GetComponent<UILabel>().text);
		Assert.Equal("StageClear", MusicControl.instance.currentTrack);
		Assert.False(stage.jumpButton.GetComponent<UIButton>().isEnabled);
		Assert.Empty(Host.errors);
	}

	// Torso, the last part type, shows last: Continue waits for its pop-in.
	[Fact]
	public void ContinueShowsOnceTheLastPartTypeHasPoppedIn()
	{
		var stage = ClearStage();
		Collected(0, 0, 2);
		stage.game.damageBoss(504);
		var panel = stage.stageClearPanel.transform;
		// Torso is the only type collected here. Continue is still hidden when its label reaches
		// x002 and must show within 15 frames.
		Assert.True(Host.RunUntil(() => Row(panel, BinjaPartsType.Torso) == "x002", 200));
		Assert.False(panel.Find("ContinueButton").gameObject.activeSelf);
		Assert.True(Host.RunUntil(() => panel.Find("ContinueButton").gameObject.activeSelf, 15));
		Assert.Equal(2, PlayerPrefs.GetInt("PartCountTorso"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TapSkipsTheStageClearCount()
	{
		var stage = ClearStage();
		Collected(3, 1);
		stage.game.damageBoss(504);
		var panel = stage.stageClearPanel.transform;
		Assert.True(Host.RunUntil(() => panel.gameObject.activeSelf, 100));
		// Holding the mouse 0.3 s into the tally, for 3 frames, skips the count: Continue shows
		// and the counts are already final.
		Host.RunSeconds(0.3f);
		Input.SetMouse(true, Vector3.zero);
		Host.Frames(3);
		Assert.True(panel.Find("ContinueButton").gameObject.activeSelf);
		Assert.Equal("x001", Row(panel, BinjaPartsType.Head));
		Assert.Equal(new Vector4(0, 0, 3000, 1536), panel.GetComponent<UIPanel>().clipRange);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BossSelectorButtonStartsTheTimeTrialWhoseScoreIsKeptAndPlayFromHomeAfterwardsIsStory()
	{
		PlayerPrefs.SetInt("BossKilled4", 1);
		PlayerPrefs.SetInt("Boss4_Difficulty_1_Score", 22636);
		// OtherLevel is given the home layout, so the return to HomeScene after the trial has a
		// PlayButton to click.
		StageScene.OtherLevel = level => ScoreTests.Home();
		var zulu = ScoreTests.Home().Find("Stage4");
		Host.Frame();
		Host.Click(GameObject.Find("BossBattleButton"));
		// Only difficulty 1 has a score, so Level3 is shut and its button loads nothing.
		Host.Click(zulu.Find("Level3/BG").gameObject);
		Host.Frame();
		Assert.Equal("", Application.loadedLevelName);

		// Level2 opens on difficulty 1's saved score; its button starts boss 4's trial at
		// difficulty 2.
		var stage = ClearStage(zulu.Find("Level2/BG").gameObject);
		Assert.Equal("GameScene 4", Application.loadedLevelName);
		Assert.True(stage.game.bossTimeTrialMode);
		Assert.Equal(2, stage.game.bossBattleDifficulty);
		// Difficulty 2 scales the boss's 504 health by 1.5 to 756, and the trial shows no
		// level-loaded banner.
		Assert.Equal(504 * 1.5f, stage.game.getBossHealth());
		Assert.False(stage.centerAnchor.transform.Find("LevelLoadedPanel(Clone)"));
		Host.RunSeconds(5);
		stage.game.damageBoss(756);
		var panel = stage.stageClearPanel.transform;
		Assert.True(Host.RunUntil(() => panel.gameObject.activeSelf, 100));
		Assert.True(Host.RunUntil(() => panel.Find("ContinueButton").gameObject.activeSelf, 600));

		// The trial score is saved under Boss4_Difficulty_2_Score, shown in ScoreText and added to
		// the top scores, while StageClear4Bravoman stays 0.
		int score = PlayerPrefs.GetInt("Boss4_Difficulty_2_Score");
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), panel.Find("ScoreText").GetComponent<UILabel>().text);
		Assert.Contains(TopScores.GetTopScores(), top => top.boss == 4 && top.score == score);
		Assert.Equal(0, PlayerPrefs.GetInt("StageClear4Bravoman"));

		Host.Click(panel.Find("ContinueButton").gameObject);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "HomeScene", 100));
		Host.Frame();
		// Play from home afterwards is a story run: trial mode is off, boss health is 300 for
		// level 2 and the banner shows.
		var story = StageScene.Enter(GameObject.Find("PlayButton"));
		Host.Frame();
		Assert.False(story.game.bossTimeTrialMode);
		Assert.Equal(300f, story.game.getBossHealth());
		Assert.True(story.centerAnchor.transform.Find("LevelLoadedPanel(Clone)"));
		Assert.Empty(Host.errors);
	}

	// A stage whose KO panel prefab holds the continue button (InGameContinueButton with its label) and the game-over
	// button (ShowGameOverScreen with the game-over panel it builds); lives as bought in the shop.
	static StageScene.Stage KOStage(int level, int lives, bool timeTrial = false)
	{
		// The lives the continue button can spend, set as bought in the shop.
		LifeManager.boughtLives(lives);
		Action<StageScene.Stage> scene = s =>
		{
			var ko = s.koPanel.gameObject;
			var next = Button(ko, "ContinueButton");
			next.AddComponent<InGameContinueButton>();
			Make<UILabel>("Label", next);
			var gameOver = Host.Prefab("GameOverPanel");
			Tally(gameOver);
			Make<UISprite>("GameoverSprite", gameOver).spriteName = "GAMEOVER";
			Button(ko, "GameOverButton").AddComponent<ShowGameOverScreen>().gameOverPanelPrefab = gameOver.transform;
			Music();
			if (timeTrial) BossTrigger("PistolDaimyo Holder");
		};
		var stage = timeTrial ? StageScene.TimeTrial(level, 1, scene) : StageScene.Load(level, 0, scene);
		Host.Frame();
		return stage;
	}

	static GameObject KO() { return GameObject.Find("KOPanel(Clone)"); }

	static GameObject ContinueButton() { return KO().transform.Find("ContinueButton").gameObject; }

	static UILabel Label(GameObject button) { return button.transform.Find("Label").GetComponent<UILabel>(); }

	[Fact]
	public void KOOpensTheKOScreenWhereContinueStaysGreyWithoutLives()
	{
		var stage = KOStage(2, 0);
		stage.game.damagePlayer(20);
		Host.Frame();

		var ko = KO();
		Assert.Equal(stage.ui.transform, ko.transform.parent);
		Assert.True(ko.GetComponent<KOScreenControl>().screenOpen);
		Assert.Equal(GameObject.Find("UICamera").GetComponent<Camera>(), ko.transform.Find("AnchorRight").GetComponent<UIAnchor>().uiCamera);
		Assert.True(stage.player.isDead);
		Assert.False(stage.jumpButton.GetComponent<UIButton>().isEnabled);
		Assert.False(stage.pauseButton.GetComponent<UIButton>().isEnabled);

		// A gray label means no life to spend; 3 s after the click the player is still dead with 0
		// health and the KO screen is open.
		Assert.Equal(Color.gray, Label(ContinueButton()).color);
		Host.Click(ContinueButton());
		Host.RunSeconds(3);
		Assert.True(ko.activeSelf);
		Assert.True(stage.player.isDead);
		Assert.Equal(0f, stage.game.playerHealth);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ContinueSpendsALifeAndBringsThePlayerBackAtTheNearestRespawnPointAhead()
	{
		var stage = KOStage(2, 2);
		foreach (var x in new[] { -10f, 60f, 30f })
			Make<RespawnPointControl>("RespawnPoint", stage.platforms).transform.position = new Vector3(x, 14, 5);
		stage.game.damagePlayer(20);
		Host.Frame();
		// With a life available the label takes the color (254, 246, 152) on the 0 to 255 scale.
		Assert.Equal(new Color(254, 246, 152, 255) / 255, Label(ContinueButton()).color);

		Host.Click(ContinueButton());
		// The click spends one of the two lives at once; health must be full again within 100
		// frames.
		Assert.Equal(1, LifeManager.getLivesRemaining());
		Assert.True(Host.RunUntil(() => stage.game.playerHealth == stage.game.playerTotalHealth, 100));
		var position = stage.player.transform.position;
		Assert.Equal(30f, position.x, 3);
		Assert.Equal(14f, position.y, 3);
		Assert.Equal(0f, position.z, 3);
		Assert.False(KO());
		Assert.False(stage.player.isDead);
		Assert.True(stage.jumpButton.GetComponent<UIButton>().isEnabled);
		Host.Click(stage.pauseButton);
		Assert.Equal(GameSceneController.PAUSE_TIMESCALE, Time.timeScale);
		Assert.Empty(Host.errors);
	}

	// A revival with the full meter a stage starts with fires the special at the respawn point.
	[Fact]
	public void ContinueWithAFullMeterFiresTheSpecialOnRevival()
	{
		var stage = KOStage(2, 1);
		Make<RespawnPointControl>("RespawnPoint", stage.platforms).transform.position = new Vector3(30, 12, 0);
		var binja = StageScene.Binja(new Vector3(36, 12, 0), BinjaTypes.HeavyAggro);
		Host.Frame();
		// OnTriggerEnter with the player's collider on the binja's behaviour trigger makes it
		// engage before the KO.
		binja.transform.Find("BehaviorTrigger Collider").SendMessage("OnTriggerEnter", stage.playerCollider);
		stage.game.damagePlayer(20);
		Host.Frame();
		float health = binja.health;

		Host.Click(ContinueButton());
		// The binja at x 36, six units ahead of the respawn point, must lose health within 120
		// frames, and the special meter then reads 0.
		Assert.True(Host.RunUntil(() => binja.health < health, 120));
		Assert.Equal(0, stage.player.SpecialMeter);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TimeTrialContinueNeedsNoLifeAndRestartsTheFight()
	{
		var stage = KOStage(2, 0, true);
		stage.game.damagePlayer(20);
		Host.Frame();

		Host.Click(ContinueButton());
		// The fight restarts through levelLoader back into GameScene 2, with a new game controller
		// at full health and lives still at 0.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "levelLoader", 100));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "GameScene 2", 100));
		Host.Frame();
		var again = StageScene.Current();
		Assert.NotEqual(stage.game, again.game);
		Assert.Equal(again.game.playerTotalHealth, again.game.playerHealth);
		Assert.False(KO());
		Assert.Equal(0, LifeManager.getLivesRemaining());
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(2, "GAMEOVER")]
	[InlineData(4, "GAMEOVER_Zulu")]
	public void GameOverSavesAchievementsStripsTheButtonsAndCommitsTheRunsParts(int level, string title)
	{
		PlayerPrefs.SetInt("PartCountArm", 5);
		var stage = KOStage(level, 0);
		Collected(3, 1);
		// Progress of 5 is held in memory until the game-over click, which must save it to
		// PlayerPrefs.
		Achievements.increment("punch_100_binjas_in_head", 5);
		stage.game.damagePlayer(20);
		Host.Frame();
		var ko = KO().transform;

		Host.Click(ko.Find("GameOverButton").gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("punch_100_binjas_in_head_Achievement_Progress"));
		Host.Frame();
		// One frame after the click the continue and jump buttons have lost their colliders, so
		// neither can be pressed.
		Assert.False(ko.Find("ContinueButton").GetComponent<BoxCollider>());
		Assert.False(stage.jumpButton.GetComponent<BoxCollider>());

		// The game-over panel is built under the KO panel and tallies the run like the stage
		// clear, and the KO screen then reports closed.
		Assert.True(Host.RunUntil(() => ko.Find("GameOverPanel(Clone)") && ko.Find("GameOverPanel(Clone)/ContinueButton").gameObject.activeSelf, 200));
		var panel = ko.Find("GameOverPanel(Clone)");
		Assert.Equal("x003", Row(panel, BinjaPartsType.Arm));
		Assert.Equal("x001", Row(panel, BinjaPartsType.Head));
		Assert.Equal(8, PlayerPrefs.GetInt("PartCountArm"));
		Assert.All(SharedState.partCount.Values, count => Assert.Equal(0, count));
		Assert.False(ko.GetComponent<KOScreenControl>().screenOpen);
		// Level 4 uses the GAMEOVER_Zulu sprite and level 2 the plain GAMEOVER.
		Assert.Equal(title, panel.Find("GameoverSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("GameOver", MusicControl.instance.currentTrack);
		// Game over leaves the level's BossKilled key at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("BossKilled" + level));
		Assert.Empty(Host.errors);
	}
}
