/*
 * Tests the dialogue box, the intro and epilogue cutscenes and their skip buttons. Each test first
 * builds a scene inside Host.Build out of named GameObjects, because the controllers find their
 * parts by name or path. It then drives frames, mouse presses and clicks. Finally it checks label
 * text, portraits, voices, animation state, PlayerPrefs and the loaded level. PlayerPrefs are set
 * before Build wherever a controller reads them, and each test ends by requiring Host.errors to be
 * empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// J21, J22: dialogue sequences with the typewriter step, the cutscenes and their skip buttons.
public class DialogTests : GameTest
{
	// ---- the dialog box (gameDialogController + dialogCharacterSwap) ----

	static gameDialogController DialogScene()
	{
		// Assigned inside the Build callback, so the controller exists only once Build has run.
		gameDialogController dialog = null;
		Host.Build(() =>
		{
			// The tests expect this button hidden while a line types and shown once it is
			// complete, so it must exist from the start of the scene.
			Make("ContinueBtn");
			var gui = Make("Dialog GUI");
			gui.AddComponent<AudioSource>();
			var swap = gui.AddComponent<dialogCharacterSwap>();
			swap.portaitCollectionBM = new tk2dSpriteCollectionData();
			swap.portaitCollectionCOM = new tk2dSpriteCollectionData();
			// Each voice list holds one clip whose name identifies the list, so Voice() can tell
			// which speaker's sound was played.
			swap.bravomanVoices0 = Voices("bm0");
			swap.bravomanVoices5 = Voices("bm5");
			swap.communicatorSound = new AudioClip { name = "communicator" };
			var label = Make<UILabel>("label", gui);
			label.font = Make<UIFont>("Font");
			Make<UILabel>("CharacterName", gui);
			// Portrait() reads the sprite at the path "Dialog GUI/Left/LCharacter", so these names
			// must match exactly.
			Make<tk2dSprite>("LCharacter", Make("Left", gui));
			Make<tk2dSprite>("RCharacter", Make("Right", gui));
			var controller = Make("Dialog Controller");
			// gameScript sits on the same object as the controller; the error text in the
			// unknown-sequence test names gameScript.
			controller.AddComponent<gameScript>();
			dialog = controller.AddComponent<gameDialogController>();
		});
		return dialog;
	}

	static List<AudioClip> Voices(string name)
	{
		return new List<AudioClip> { new AudioClip { name = name } };
	}

	/// <summary>
	/// Press and release each take their own frame, so one click costs two frames.
	/// </summary>
	static void ClickScreen()
	{
		Input.SetMouse(true, Vector3.zero);
		Host.Frame();
		Input.SetMouse(false, Vector3.zero);
		Host.Frame();
	}

	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	static string Portrait(string path) { return GameObject.Find(path).GetComponent<tk2dSprite>().spriteName; }

	static string Voice() { return GameObject.Find("Dialog GUI").GetComponent<AudioSource>().lastPlayed.name; }

	// The lines the engine's log receives while act runs.
	static string Log(Action act)
	{
		// Console.Out is restored in finally, so an act that throws still does not leave later
		// tests writing into this log.
		var old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); }
		finally { Console.SetOut(old); }
		return log.ToString();
	}

	[Fact]
	public void SequenceTypesEachLineWithItsSpeakerAndClicksAdvanceToTheCallback()
	{
		var dialog = DialogScene();
		int called = 0;
		dialog.playSequence("Lv2Start_Bravoman", () => called++);
		const string line1 = "LV2Start_Bravoman_BM_05_dialogue_1";

		Host.Frame();
		Assert.Equal("Portrait_BM_05", Portrait("Dialog GUI/Left/LCharacter"));
		// Only the left speaker slot is used for this line; Find returns nothing for an inactive
		// object.
		Assert.False(GameObject.Find("Dialog GUI/Right"));
		Assert.Equal("BRAVOMAN", Text("Dialog GUI/CharacterName"));
		Assert.Equal("bm5", Voice());
		// typeSpeed 40: fifteen frames (half a second) show twenty characters of the line.
		Host.Frames(14);
		// The range of 19 to 21 allows one frame of timing slack around the twenty characters.
		Assert.InRange(Text("Dialog GUI/label").Length, 19, 21);
		// xUnit's StartsWith takes the prefix first, so this checks that the typed text is a
		// prefix of the full line.
		Assert.StartsWith(Text("Dialog GUI/label"), line1);
		Assert.False(GameObject.Find("ContinueBtn"));

		// A click while the line is typing completes it instead of advancing.
		ClickScreen();
		Assert.Equal(line1, Text("Dialog GUI/label"));
		Assert.True(GameObject.Find("ContinueBtn"));

		// Once the line is complete, a click moves on to the next speaker with that speaker's
		// voice.
		ClickScreen();
		Assert.Equal("Portrait_AMC_00", Portrait("Dialog GUI/Left/LCharacter"));
		Assert.Equal("ALPHA MAN", Text("Dialog GUI/CharacterName"));
		Assert.Equal("communicator", Voice());
		Assert.StartsWith(Text("Dialog GUI/label"), "LV2Start_Bravoman_AMC_00_dialogue_1");
		Assert.False(GameObject.Find("ContinueBtn"));

		// The first click finishes typing and the second moves on to the BM_00 line.
		ClickScreen();
		ClickScreen();
		Assert.Equal("Portrait_BM_00", Portrait("Dialog GUI/Left/LCharacter"));
		Assert.Equal("bm0", Voice());
		// At 40 characters a second, two seconds type 80 characters, enough to finish this line
		// without a click.
		Host.RunSeconds(2f);
		Assert.Equal("LV2Start_Bravoman_BM_00_dialogue_2", Text("Dialog GUI/label"));
		// Finishing the last line does not fire the callback; only the click after it does.
		Assert.Equal(0, called);

		ClickScreen();
		Assert.Equal(1, called);
		Assert.False(dialog.isVisible);
		// The box is hidden by shrinking its scale, not by deactivating it.
		Assert.Equal(0.001f, GameObject.Find("Dialog GUI").transform.localScale.x);
		// A further click after closing must not call the callback again.
		ClickScreen();
		Assert.Equal(1, called);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void UnknownSequenceLogsAnErrorAndNeverCallsBack()
	{
		var dialog = DialogScene();
		int called = 0;
		var log = Log(() => dialog.playSequence("Lv9Start_Nobody", () => called++));
		Assert.Contains("Lv9Start_Nobody Doesn't exist in gameScript.js", log);
		// Frames and clicks after the failed start must neither show the box nor fire the
		// callback.
		Host.Frames(5);
		ClickScreen();
		ClickScreen();
		Assert.Equal(0, called);
		Assert.False(dialog.isVisible);
		Assert.Empty(Host.errors);
	}
	// ---- cutscenes (localizationController prints each stage's line) ----

	static localizationController Localizer(string sequence)
	{
		// Uses the same object name and gameScript companion as the dialogue scene.
		var controller = Make("Dialog Controller");
		controller.AddComponent<gameScript>();
		var localize = controller.AddComponent<localizationController>();
		localize.sequence = sequence;
		localize.label = Make<UILabel>("Text", controller);
		localize.label.font = Make<UIFont>("Font");
		return localize;
	}

	static GameObject Animated(string name, GameObject parent = null)
	{
		var go = Make(name, parent);
		go.AddComponent<Animation>();
		return go;
	}

	static GameObject Panel(string name, params string[] parts)
	{
		var panel = Make(name);
		// Each part gets an Animation, so the cutscene can start its clips by name.
		foreach (var part in parts) Animated(part, panel);
		return panel;
	}

	// Runs frames until done holds, keeping every text the label showed.
	static void RunUntil(Func<bool> done, UILabel label, HashSet<string> shown)
	{
		// The label is sampled every frame, so lines shown only briefly are still recorded; the
		// 3000-frame cap makes the test fail rather than hang.
		Assert.True(Host.RunUntil(() => { shown.Add(label.text); return done(); }, 3000));
	}

	static bool LevelLoaderLoaded() { return Application.loadedLevelName == "levelLoader"; }

	[Theory]
	[InlineData(1, "GameScene 1")]
	[InlineData(0, "GameScene 2")]
	public void IntroTypesItsSevenLinesOverThreePanelsThenLoadsTheFirstLevel(int tutorial, string level)
	{
		// The tutorial flag selects the first level: 1 leads to GameScene 1 and 0 to GameScene 2.
		PlayerPrefs.SetInt("TutorialEnabled", tutorial);
		localizationController localize = null;
		Host.Build(() =>
		{
			localize = Localizer("Intro_cutscene1");
			Panel("introCut_Panel1", "Intro_Panel1_BG", "Intro_Panel1_Character");
			Panel("introCut_Panel2", "Intro_Panel2_BG", "Intro_Panel2_Character");
			Panel("introCut_Panel3", "Intro_Panel3_BG", "Intro_Panel3_CharacterBG", "Intro_Panel3_CharacterFG");
			Make<UIAnchor>("TextAnchor");
			var intro = Make<introCutsceneController>("Intro Cutscene Controller");
			intro.localize = localize;
			intro.showPanel1 = intro.showPanel2 = intro.showPanel3 = true;
		});
		var shown = new HashSet<string>();
		Host.Frame();
		Assert.True(GameObject.Find("introCut_Panel1/Intro_Panel1_BG").animation.IsPlaying("IntroCutscnes_panel1BG"));
		// Panel 2 stays inactive until panel 1's lines are done.
		Assert.False(GameObject.Find("introCut_Panel2"));
		RunUntil(() => localize.label.text == "Intro_cutscene1_panel2_text_1", localize.label, shown);
		// Panel 1 is gone once panel 2's first line appears.
		Assert.False(GameObject.Find("introCut_Panel1"));
		Assert.True(GameObject.Find("introCut_Panel2/Intro_Panel2_Character").animation.IsPlaying("IntroCutscnes_panel2Character"));

		RunUntil(LevelLoaderLoaded, localize.label, shown);
		// Seven lines in all: three on panel 1 and two each on panels 2 and 3.
		foreach (var line in new[] { "1_text_1", "1_text_2", "1_text_3", "2_text_1", "2_text_2", "3_text_1", "3_text_2" })
			Assert.Contains("Intro_cutscene1_panel" + line, shown);
		Assert.Equal(level, PlayerPrefs.GetString("levelToLoad"));
		Assert.Empty(Host.errors);
	}

	static introBravomasterCutsceneController BravomasterIntroScene()
	{
		introBravomasterCutsceneController intro = null;
		Host.Build(() =>
		{
			var localize = Localizer("Intro_cutscene_Bravomaster");
			Make("BMASTER_Intro_BG");
			for (int i = 1; i <= 4; i++)
			{
				var character = Animated("BMASTER_Intro_CharP" + i);
				// Only the first character starts opaque; the others start at alpha 0 for the
				// cutscene to fade in.
				character.AddComponent<UISprite>().color = new Color(1f, 1f, 1f, i == 1 ? 1f : 0f);
				character.AddComponent<NGUIAnimationAdapter>();
			}
			intro = Make<introBravomasterCutsceneController>("Bravomaster Intro CutScene Controller");
			intro.localize = localize;
			intro.activated = true;
		});
		return intro;
	}

	static float Alpha(string name) { return GameObject.Find(name).GetComponent<UISprite>().color.a; }

	[Fact]
	public void BravomasterIntroTypesEachLineInFullAtFiveTimesSpeedAndFadesItsPanelsToTheSpaceScene()
	{
		var intro = BravomasterIntroScene();
		var shown = new HashSet<string>();
		RunUntil(() => intro.localize.label.text == "Intro_cutscene_Bravomaster_panel4_text_1", intro.localize.label, shown);
		// The cutscene plays at five times speed.
		Assert.Equal(5f, Time.timeScale);
		Host.RunSeconds(1f);
		// One second after the last line, only the fourth character is still visible.
		Assert.Equal(new[] { 0f, 0f, 0f, 1f }, new[] { Alpha("BMASTER_Intro_CharP1"), Alpha("BMASTER_Intro_CharP2"), Alpha("BMASTER_Intro_CharP3"), Alpha("BMASTER_Intro_CharP4") });
		RunUntil(LevelLoaderLoaded, intro.localize.label, shown);
		for (int panel = 1; panel <= 4; panel++)
			Assert.Contains("Intro_cutscene_Bravomaster_panel" + panel + "_text_1", shown);
		Assert.Equal("SpaceScene", PlayerPrefs.GetString("levelToLoad"));
		Assert.Empty(Host.errors);
	}

	static readonly string[] Heroes = { "bravoman", "bravowoman", "braveman", "wayahime", "alpha", "antibravoman" };

	// The epilogue with Bravoman, after the first `beaten` characters cleared level 3.
	static bonusCutSceneController BonusScene(int beaten)
	{
		// The keys join "StageClear3" with the enum name; casting i to PlayableCharacter gives
		// each of the six characters.
		PlayerPrefs.SetInt("ActivatedPlayer", (int)PlayableCharacter.Bravoman);
		// For example, beaten = 5 sets the keys of characters 0 to 4 to 1 and character 5's key to
		// 0.
		for (int i = 0; i < 6; i++) PlayerPrefs.SetInt("StageClear3" + (PlayableCharacter)i, i < beaten ? 1 : 0);
		bonusCutSceneController bonus = null;
		Host.Build(() =>
		{
			bonus = Make<bonusCutSceneController>("Bonus Cutscene Controller");
			bonus.timeScale = 1;
			bonus.stageDelayTime = 4f;
			bonus.activated = true;
			bonus.localize = Localizer("");
			Animated("Cloud_1");
			Animated("Cloud_2");
			Make("bg_Cliff");
			// The shadow is placed at x = 0.3 before the scene starts.
			Animated("zulu_shadow").transform.position = new Vector3(0.3f, 0f, 0f);
			foreach (var hero in Heroes)
			{
				var go = Make(hero);
				go.tag = "Player";
				go.AddComponent<UISprite>();
				go.AddComponent<NGUIAnimationAdapter>();
			}
			foreach (var cape in new[] { "bravoman_01", "bravoman_02", "antibravoman_01", "antibravoman_02" })
			{
				// The capes are separate sprites with their own colour adapters.
				Make<UISprite>(cape).gameObject.AddComponent<NGUIAnimationAdapter>();
			}
		});
		return bonus;
	}

	[Theory]
	[InlineData(6, "BMSTR Intro Cutscenes", (int)PlayableCharacter.BravoMaster)]
	[InlineData(5, "HomeScene", (int)PlayableCharacter.Bravoman)]
	public void EpilogueUnlocksBravomasterOnlyWhenAllSixCharactersClearedLevelThree(int beaten, string level, int player)
	{
		var bonus = BonusScene(beaten);
		// After 2.5 seconds the first panel's line is on the label.
		Host.RunSeconds(2.5f);
		Assert.Equal("Bonus_cutscene_Bravoman_panel1", bonus.localize.label.text);
		// The shadow greys every character shown, through its colour adapter.
		Assert.Equal(new Color(0.4f, 0.4f, 0.4f, 1f), GameObject.Find("bravoman").GetComponent<UISprite>().color);
		// antibravoman is shown only when all six characters have cleared level 3.
		Assert.Equal(beaten == 6, (bool)GameObject.Find("antibravoman"));

		var shown = new HashSet<string>();
		RunUntil(LevelLoaderLoaded, bonus.localize.label, shown);
		Assert.Contains("Bonus_cutscene_Bravoman_panel2", shown);
		Assert.Equal(level, PlayerPrefs.GetString("levelToLoad"));
		Assert.Equal(player, PlayerPrefs.GetInt("ActivatedPlayer"));
		// Unlocking Bravomaster also sets CurrentLevel to 4; otherwise it stays 0.
		Assert.Equal(beaten == 6 ? 4 : 0, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Empty(Host.errors);
	}

	// ---- skip buttons ----

	[Fact]
	public void EpilogueSkipEndsTheEpilogueAtOnce()
	{
		BonusScene(6);
		// The button is made after Build, and its controller reference is set by hand from the
		// live scene.
		var skip = Make<skipEpilogueCutscene>("SkipButton");
		skip.epilogueCutsceneControl = (bonusCutSceneController)UnityEngine.Object.FindObjectOfType(typeof(bonusCutSceneController));
		// One frame runs before the click so the new button is started.
		Host.Frame();
		Host.Click(skip.gameObject);
		Host.Frame();
		Assert.Equal("levelLoader", Application.loadedLevelName);
		Assert.Equal("BMSTR Intro Cutscenes", PlayerPrefs.GetString("levelToLoad"));
		Assert.Equal((int)PlayableCharacter.BravoMaster, PlayerPrefs.GetInt("ActivatedPlayer"));
	}

	[Fact]
	public void BravomasterIntroSkipGoesToTheSpaceScene()
	{
		BravomasterIntroScene();
		// No controller reference is assigned here; the test relies on the button itself.
		var skip = Make<skipBMSTREndingCutscene>("SkipButton");
		Host.Frame();
		Host.Click(skip.gameObject);
		Host.Frame();
		Assert.Equal("levelLoader", Application.loadedLevelName);
		Assert.Equal("SpaceScene", PlayerPrefs.GetString("levelToLoad"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void EndingSkipGoesHomeStraightToTheCredits()
	{
		// The flag starts at 0; seeing the credits later shows that the skip set it.
		PlayerPrefs.SetInt("DirectToCredits", 0);
		Host.Build(() =>
		{
			var ending = Make<wayaHimeCutsceneController>("Ending Cutscene Controller");
			ending.localize = Localizer("EndingCutscene_WayaHime");
			Panel("endingCut_Panel1", "EndingBravoman_BG_P1", "EndingBravoman_Char1_p1", "EndingBravoman_FG_Char1_p1", "EndingBravoman_FG_Smoke_p1", "EndingBravoman_FX_p1");
			Panel("endingCut_Panel2", "EndingWayaHime_BG_P2", "EndingWayaHime_Char_P2");
			Panel("endingCut_Panel3", "EndingWayaHime_BG_P3", "EndingWayaHime_Char1_P3", "EndingWayaHime_Char2_P3");
			Make<skipEndingCutsceneButton>("SkipButton");
		});
		Host.Frame();
		Host.Click(GameObject.Find("SkipButton"));
		Host.Frame();
		Assert.Equal("levelLoader", Application.loadedLevelName);
		Assert.Equal("HomeScene", PlayerPrefs.GetString("levelToLoad"));

		// The home scene the loader opens shows the credits, not its title menu, once.
		GameObject title = null, credits = null;
		// A second Build stands up the home scene that the loader would open.
		Host.Build(() =>
		{
			title = Make("TitleMenu");
			credits = Make("CreditsMenu");
			credits.SetActive(false);
			Make<homeSceneController>("HomeScene Controller").menus = new[] { title, credits };
		});
		Host.Frame();
		// Credits are active and the title menu is hidden.
		Assert.Equal(new[] { false, true }, new[] { title.activeSelf, credits.activeSelf });
		// Reading the flag resets it to 0, so the credits appear directly only once.
		Assert.Equal(0, PlayerPrefs.GetInt("DirectToCredits"));
		Assert.Empty(Host.errors);
	}
}
