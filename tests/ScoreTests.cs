/*
 * Checks the boss battle selector, the top score table and its leaderboard submissions, the
 * leaderboard button and achievement reporting. BossSelector builds the child layout BossBattleUI
 * reads, and Home wraps it with the home scene's buttons so StageEndTests can reuse it. Scores are
 * kept in PlayerPrefs slots TopScoreNBoss and TopScoreNScore. What reaches the game services is
 * read back from PlayGameServices' recorded scores, shown leaderboard, unlocked achievements and
 * reported steps.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J19, J20: the boss battle menu, top scores, the leaderboard button and achievements.
public class ScoreTests : GameTest
{
	const string Leaderboard = "YOUR_LEADERBOARD_ID";

	// A new session: the top scores are read from PlayerPrefs again, achievements loaded again.
	public ScoreTests()
	{
		// Clearing the private static cache through reflection makes the next
		// TopScores.GetTopScores read PlayerPrefs again; without it a table built by an earlier
		// test would carry over.
		typeof(TopScores).GetField("topScores", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Achievements.initialized = false;
	}

	[Fact]
	public void BossBattleButtonOpensTheHiddenBossSelector()
	{
		GameObject selector = null, button = null;
		Host.Build(() =>
		{
			selector = Make("BossSelectorMenuPanel");
			button = Make<BossBattlePressed>("BossBattleButton").gameObject;
		});
		StageScene.Choose(PlayableCharacter.WayaHime);
		Host.Frame();
		// The selector is active when built; the first frame must hide it until the boss battle
		// button is clicked.
		Assert.False(selector.activeSelf);
		Host.Click(button);
		Assert.True(selector.activeSelf);
		// After the click ActivatedPlayer must read 0, even though WayaHime was chosen just
		// before.
		Assert.Equal(0, PlayerPrefs.GetInt("ActivatedPlayer"));
	}

	// The boss selector's children as BossBattleUI.Awake finds them: StageN/Sprite, BossLabel, LevelM/Star1-3, BG (the
	// button that starts boss N's time trial at difficulty M).
	static Transform BossSelector()
	{
		Transform root = null;
		Host.Build(() =>
		{
			var ui = Make<BossBattleUI>("BossSelectorMenuPanel").gameObject;
			// Four stages, each with three difficulty levels of three stars. The BG button of
			// stage i, level j loads "GameScene i" at difficulty j, so Stage4/Level2/BG starts
			// boss 4 at difficulty 2.
			for (int i = 1; i < 5; i++)
			{
				var stage = Make("Stage" + i, ui);
				Make<UISprite>("Sprite", stage);
				Make<UILabel>("BossLabel", stage).text = "Boss " + i;
				for (int j = 1; j < 4; j++)
				{
					var level = Make("Level" + j, stage);
					for (int s = 1; s < 4; s++) Make("Star" + s, level);
					var bg = Make<UISprite>("BG", level).gameObject;
					bg.AddComponent<UIButton>();
					var start = bg.AddComponent<goToBossBattleButton>();
					start.levelToLoad = "GameScene " + i;
					start.bossBattleDifficulty = j;
				}
			}
			root = ui.transform;
		});
		return root;
	}

	// The home scene: the boss battle button, the story's play button (level 2) and the boss selector.
	internal static Transform Home()
	{
		Transform selector = null;
		Host.Build(() =>
		{
			selector = BossSelector();
			Make<BossBattlePressed>("BossBattleButton");
			Make<goToLevelButton>("PlayButton").levelToLoad = "GameScene 2";
		});
		return selector;
	}

	static int Stars(Transform level)
	{
		// Counts how many of Star1 to Star3 are active, giving 0 to 3.
		return Enumerable.Range(1, 3).Count(s => level.Find("Star" + s).gameObject.activeSelf);
	}

	static bool Open(Transform level)
	{
		// A difficulty counts as open when its BG button is enabled.
		return level.Find("BG").GetComponent<UIButton>().isEnabled;
	}

	[Theory]
	[InlineData(63101, 3, true)]
	[InlineData(63100, 2, false)]
	public void BossSelectorShowsKilledBossesStarsAndOpensTheNextDifficultyAfterThreeStars(int score, int stars, bool secondOpen)
	{
		// Only boss 1 is marked killed and scored, at difficulty 1. The two cases bracket the
		// three-star line: 63101 shows three stars and opens Level2, while 63100 shows two and
		// keeps Level2 shut. Level3, with nothing scored at Level2, stays shut in both.
		PlayerPrefs.SetInt("BossKilled1", 1);
		PlayerPrefs.SetInt("Boss1_Difficulty_1_Score", score);
		var ui = BossSelector();
		var benjamin = ui.Find("Stage1");
		Assert.Equal(stars, Stars(benjamin.Find("Level1")));
		Assert.True(Open(benjamin.Find("Level1")));
		Assert.Equal(secondOpen, Open(benjamin.Find("Level2")));
		Assert.Equal(0, Stars(benjamin.Find("Level2")));
		Assert.False(Open(benjamin.Find("Level3")));
		Assert.Equal("Boss 1", benjamin.Find("BossLabel").GetComponent<UILabel>().text);

		var daimyo = ui.Find("Stage2");
		// Boss 2 has no BossKilled2 key, so its sprite is blacked out and its name masked.
		Assert.Equal(Color.black, daimyo.Find("Sprite").GetComponent<UISprite>().color);
		Assert.Equal("????????", daimyo.Find("BossLabel").GetComponent<UILabel>().text);
		Assert.Equal(0, Stars(daimyo.Find("Level1")));
		Assert.Empty(Host.errors);
	}

	static int[] Scores()
	{
		return TopScores.GetTopScores().Select(s => s.score).ToArray();
	}

	[Fact]
	public void TopScoresScreenListsTheSeededScoresOnEmptyPrefs()
	{
		// The row prefab carries the three named children UITopScores fills in for each entry.
		var row = Host.Prefab("TopScoreRow");
		Make<UISprite>("sprite_enemy", row);
		Make<UILabel>("label_Stage", row);
		Make<UILabel>("label_Score", row);
		UITopScores screen = null;
		Host.Build(() =>
		{
			screen = Make<UITopScores>("TopScoresPanel");
			screen.topScorePrefab = row.transform;
		});
		Host.Frame();
		var rows = screen.transform.Cast<Transform>().ToArray();
		// With no saved scores the table is seeded with three entries, listed highest first.
		Assert.Equal(new[] { "Dr. Bomb", "Pistol Daimyo", "Benjamin" }, rows.Select(r => r.Find("label_Stage").GetComponent<UILabel>().text));
		Assert.Equal(new[] { "10000", "7500", "5000" }, rows.Select(r => r.Find("label_Score").GetComponent<UILabel>().text));
		Assert.Equal("HeadshotIcon_DrBomb", rows[0].Find("sprite_enemy").GetComponent<UISprite>().spriteName);
		// Rows step down 115 units from y 180 at z -30, so the third row sits at 180 - 2 * 115 =
		// -50.
		Assert.Equal(new Vector3(0, 180 - 2 * 115, -30), rows[2].localPosition);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("Nexus 7", true)]
	[InlineData("Kindle Fire HD", false)]
	public void NewScoreEntersTheTableInOrderAndGoesToTheLeaderboardExceptOnKindle(string device, bool submitted)
	{
		SystemInfo.deviceModel = device;
		// On empty prefs the three seeded entries fill slots 1 to 3, so the new score is stored in
		// slot 4 and sorts between 10000 and 7500.
		TopScores.AddScore(4, 8000);
		Assert.Equal(new[] { 10000, 8000, 7500, 5000 }, Scores());
		Assert.Equal(4, PlayerPrefs.GetInt("TopScore4Boss"));
		Assert.Equal(8000, PlayerPrefs.GetInt("TopScore4Score"));
		// Whether the score is submitted to the leaderboard depends on the device model: the
		// second model in the data skips it.
		Assert.Equal(submitted, PlayGameServices.scores.ContainsKey(Leaderboard));
	}

	[Fact]
	public void FullTableKeepsTheTopTenAndReusesTheLowestSlot()
	{
		// Fills all ten slots with boss 1; slot i holds i * 1000, so slot 1 has the lowest score,
		// 1000.
		for (int i = 1; i < 11; i++)
		{
			PlayerPrefs.SetInt("TopScore" + i + "Boss", 1);
			PlayerPrefs.SetInt("TopScore" + i + "Score", i * 1000);
		}
		// Afterwards 1000 is gone from the table and slot 1 holds boss 2 with 4500, sorted between
		// 5000 and 4000. Both added scores still reach the leaderboard, in call order.
		TopScores.AddScore(2, 1000);
		TopScores.AddScore(2, 4500);
		Assert.Equal(new[] { 10000, 9000, 8000, 7000, 6000, 5000, 4500, 4000, 3000, 2000 }, Scores());
		Assert.Equal(2, PlayerPrefs.GetInt("TopScore1Boss"));
		Assert.Equal(4500, PlayerPrefs.GetInt("TopScore1Score"));
		Assert.Equal(new long[] { 1000, 4500 }, PlayGameServices.scores[Leaderboard]);
	}

	[Theory]
	[InlineData("Nexus 7", true)]
	[InlineData("Kindle Fire HD", false)]
	public void LeaderboardButtonOpensTheLeaderboardAndHidesOnKindle(string device, bool shown)
	{
		SystemInfo.deviceModel = device;
		GameObject button = null;
		Host.Build(() =>
		{
			button = Make<showGameCenterLeaderBoard>("LeaderboardButton").gameObject;
			Make<UISprite>("Background", button);
			Make<UILabel>("Label", button).text = "Leaderboard";
		});
		Host.Click(button);
		// On the second device model the button hides itself and opens nothing; otherwise the
		// click shows the leaderboard and the background sprite is swapped.
		Assert.Equal(shown, button.activeSelf);
		Assert.Equal(shown ? Leaderboard : null, PlayGameServices.shownLeaderboard);
		if (shown) Assert.Equal("BTN_GooglePlay", button.transform.Find("Background").GetComponent<UISprite>().spriteName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void CompletedAchievementIsUnlockedOnce()
	{
		// An increment of 10 completes this achievement. The second save must not unlock it again,
		// and no step progress is reported for it.
		Achievements.increment("knock_binja_off_cliff", 10);
		Achievements.saveAchievements();
		Assert.Equal(1, PlayerPrefs.GetInt("knock_binja_off_cliff_Completed"));
		Achievements.saveAchievements();
		Assert.Equal(new[] { "ACHIEVEMENT_ID_05" }, PlayGameServices.unlockedAchievements);
		Assert.Empty(PlayGameServices.achievementSteps);
	}

	[Fact]
	public void MultiCountAchievementReportsItsProgressUntilCompleted()
	{
		Achievements.increment("punch_100_binjas_in_head", 30);
		// Two saves at 30 report 30 steps, not 60, so the reported value is the total rather than
		// a sum per save; adding 70 more reaches 100, which completes and unlocks it.
		Achievements.saveAchievements();
		Achievements.saveAchievements();
		Assert.Equal(30, PlayerPrefs.GetInt("punch_100_binjas_in_head_Achievement_Progress"));
		Assert.Equal(30, PlayGameServices.achievementSteps["ACHIEVEMENT_ID_04"]);
		Assert.Empty(PlayGameServices.unlockedAchievements);

		Achievements.increment("punch_100_binjas_in_head", 70);
		Achievements.saveAchievements();
		Assert.Equal(1, PlayerPrefs.GetInt("punch_100_binjas_in_head_Completed"));
		Assert.Equal(new[] { "ACHIEVEMENT_ID_04" }, PlayGameServices.unlockedAchievements);
	}
}
