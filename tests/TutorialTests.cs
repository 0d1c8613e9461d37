using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// J23: the tutorial of "GameScene 1" (TutorialControl, TutorialTrigger) with its boss, Benjamin.
public class TutorialTests : GameTest
{
	// The tutorial's own objects of "GameScene 1": "TutorialManager", "BenjaminHolder" ahead of the player with
	// its "BossLife" bar, and "TutorialLevelSet" with the TutorialTrigger zones ("Step<n>") of steps 1, 3, 6, 7 and
	// 10 and the "Grapple Point Octo" up ahead, its collider off until the tutorial turns it on; steps 2, 4, 5, 8, 9
	// and 11 follow from the boss hit, the jumps and the dialogs.
	static void TutorialObjects(StageScene.Stage stage)
	{
		var manager = new GameObject("TutorialManager").AddComponent<TutorialControl>();
		manager.bossStartPanel = stage.game.bossStartPanel;
		var reticule = Host.Prefab("TargetReticule");
		reticule.AddComponent<UISprite>();
		manager.TargetReticule = reticule.transform;
		var hint = Host.Child(stage.centerAnchor, "TextHint");
		hint.AddComponent<UILabel>();
		manager.textHint = hint.transform;

		BossTests.Benjamin(stage);
		Host.Child(stage.ui, "BossLife");

		var set = new GameObject("TutorialLevelSet");
		foreach (var step in new[] { 1, 3, 6, 7, 10 })
		{
			var zone = Host.Child(set, "Step" + step);
			zone.AddComponent<BoxCollider>().isTrigger = true;
			zone.AddComponent<TutorialTrigger>().tutorialStep = step;
		}
		var point = Host.Child(set, "Grapple Point Octo");
		point.transform.position = StageScene.Start + new Vector3(5, 5, 0);
		point.AddComponent<SphereCollider>().enabled = false;
	}

	// "GameScene 1" with Bravoman, after its first frames (TutorialControl.Start waits one).
	static StageScene.Stage Tutorial(int enabled = 1, int bossDead = 0)
	{
		PlayerPrefs.SetInt("TutorialEnabled", enabled);
		PlayerPrefs.SetInt("TutorialBossDead", bossDead);
		var stage = StageScene.Load(1, 0, TutorialObjects);
		Host.Frames(2);
		return stage;
	}

	// The player runs into the zone of a step.
	static void Enter(StageScene.Stage stage, int step)
	{
		GameObject.Find("TutorialLevelSet").transform.Find("Step" + step).SendMessage("OnTriggerEnter", stage.playerCollider);
	}

	static void Tap(Vector3 position)
	{
		Input.SetMouse(true, position);
		Host.Frame();
		Input.SetMouse(false, Vector3.zero);
		Host.Frame();
	}

	// Taps through the dialog until it closes; returns its lines as shown in full.
	static string[] Read(StageScene.Stage stage)
	{
		var gui = stage.ui.transform.Find("Dialog GUI");
		var label = gui.Find("label").GetComponent<UILabel>();
		var lines = new List<string>();
		for (int i = 0; i < 40 && stage.dialog.isVisible; i++)
		{
			Host.Frame();
			if (gui.Find("ContinueBtn").gameObject.activeSelf && (lines.Count == 0 || lines.Last() != label.text)) lines.Add(label.text);
			Tap(Vector3.zero);
		}
		return lines.ToArray();
	}

	// The player's torso clip (e.g. "Punch Retract", "Parry") plays to its end, where its user trigger ends the move.
	static void EndTorsoClip(StageScene.Stage stage, string clip)
	{
		var torso = stage.player.transform.Find("BravomanBody(Clone)").GetComponent<SmoothMoves.BoneAnimation>();
		Host.RunUntil(() => torso.playing.Contains(clip), 60);
		torso.RaiseUserTrigger("clip end");
	}

	static string[] Clips(BenjaminControl benjamin)
	{
		return ((SmoothMoves.BoneAnimation)benjamin.GetComponentInChildren(typeof(SmoothMoves.BoneAnimation))).playing;
	}

	static bool Enabled(GameObject button) { return button.GetComponent<UIButton>().isEnabled; }

	static string Hint(StageScene.Stage stage)
	{
		var hint = stage.centerAnchor.transform.Find("TextHint");
		return hint.gameObject.activeSelf ? hint.GetComponent<UILabel>().text : null;
	}

	[Fact]
	public void TutorialRunsItsStepsInOrderAndTheSpecialEndsItWithTheIntroCutscenes()
	{
		var stage = Tutorial();
		var benjamin = GameObject.Find("BenjaminHolder").GetComponent<BenjaminControl>();
		stage.player.transform.Find("LandingPad").SendMessage("OnTriggerEnter", StageScene.Platform(StageScene.Start + Vector3.down));

		// The boss entrance: Benjamin drops in and taunts, the boss panel, then the first dialog.
		Enter(stage, 1);
		Host.RunSeconds(7.1f);
		Assert.Contains("Taunt", Clips(benjamin));
		var panel = stage.centerAnchor.transform.Find("BossStartPanel(Clone)");
		Assert.Equal("title_text_bossfight_panel_stage1", panel.Find("LabelMiddle").GetComponent<UILabel>().text);
		var lines = Read(stage);
		Assert.Equal(7, lines.Length);
		Assert.Equal("Tutorial_Bravoman_BM_05_dialogue_1", lines[0]);
		// Attack is on: a punch that lands on the taunting boss starts the next dialog, then the chase.
		Assert.True(stage.input.gameObject.activeSelf);
		Tap(new Vector3(0.75f * Screen.width, 0.5f * Screen.height, 0));
		benjamin.SendMessage("OnCollisionEnter", new Collision(stage.player.transform.Find("Shoulder/Arm/Fist").collider));
		Assert.Equal(390f, stage.game.getBossHealth());
		Assert.Equal(new[] { "Tutorial_Bravoman_BJ_03_dialogue_5" }, Read(stage));
		Assert.Contains("Run Cycle", Clips(benjamin));
		EndTorsoClip(stage, "Punch Retract");

		// The jump prompts: each waits for a jump; the second leaves the player hanging until it.
		Enter(stage, 3);
		Assert.Equal(2, Read(stage).Length);
		Assert.Equal("tutorial_Hint_Jump", Hint(stage));
		Host.Press(stage.jumpButton, true);
		Assert.False(Enabled(stage.jumpButton));
		Host.RunSeconds(0.6f);
		Assert.False(stage.player.rigidbody.useGravity);
		Assert.Equal(new[] { "Tutorial_Bravoman_BJ_01_dialogue_7" }, Read(stage));
		Assert.Equal("tutorial_Hint_Jump2", Hint(stage));
		Host.Press(stage.jumpButton, false);
		Host.Press(stage.jumpButton, true);
		Host.RunSeconds(0.6f);
		Assert.True(stage.player.rigidbody.useGravity);
		Assert.Null(Hint(stage));

		// The grapple: after its dialog the point is on, and the fist going out onto it pulls the player there.
		Enter(stage, 6);
		Assert.Equal(new[] { "Tutorial_Bravoman_BJ_02_dialogue_8", "Tutorial_Bravoman_BJ_00_dialogue_9" }, Read(stage));
		var point = GameObject.Find("TutorialLevelSet/Grapple Point Octo");
		Assert.True(point.collider.enabled);
		float meter = stage.player.SpecialMeter;
		Tap(stage.mainCamera.WorldToScreenPoint(point.transform.position));
		stage.player.transform.Find("Shoulder/Arm/Fist").SendMessage("OnTriggerEnter", point.collider);
		Assert.True(stage.player.grappling);
		Assert.True(Host.RunUntil(() => !stage.player.grappling, 30));
		Assert.Equal(point.transform.position, stage.player.transform.position);
		Assert.Equal(meter + 5, stage.player.SpecialMeter);
		EndTorsoClip(stage, "Punch Retract");

		// The parry freeze: the boss attacks, the game stops with the pause button off until parry.
		Enter(stage, 7);
		Assert.Equal(new[] { "Tutorial_Bravoman_BJ_00_dialogue_10" }, Read(stage));
		Host.RunSeconds(3f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("tutorial_Hint_Parry", Hint(stage));
		Host.Click(stage.pauseButton);
		Assert.False(stage.pauseMenu.activeSelf);
		Host.Press(stage.parryButton, true);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(stage.pauseButton.collider.enabled);
		Assert.False(Enabled(stage.parryButton));
		EndTorsoClip(stage, "Parry");

		// The special prompt: the special finishes the boss, and its dialog sends the level loader to the intro.
		Enter(stage, 10);
		Assert.Equal(new[] { "Tutorial_Bravoman_BM_04_dialogue_6", "Tutorial_Bravoman_BJ_02_dialogue_11", "Tutorial_Bravoman_BM_01_dialogue_7" },
			Read(stage));
		Assert.True(Enabled(stage.specialButton));
		Host.Press(stage.specialButton, true);
		Host.RunSeconds(0.6f);
		Assert.True(stage.game.getBossHealth() <= 0);
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialBossDead"));
		Assert.Equal(new[] { "Tutorial_Bravoman_BJ_00_dialogue_12" }, Read(stage));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialBossDead"));
		Assert.Equal("Intro Cutscenes", PlayerPrefs.GetString("levelToLoad"));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Intro Cutscenes", 30));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ASecondPassThroughATriggerDoesNothing()
	{
		var stage = Tutorial();
		Enter(stage, 1);
		Host.RunSeconds(1f);
		Enter(stage, 1);
		Host.RunSeconds(7.1f);
		Assert.Single(stage.centerAnchor.transform.Cast<Transform>(), t => t.name == "BossStartPanel(Clone)");
		Assert.Equal(7, Read(stage).Length);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(1, 0, "TutorialStart", false)]
	[InlineData(1, 1, "", true)]
	[InlineData(0, 0, "", true)]
	public void OnlyAnUnfinishedTutorialStartsInTheTutorialPhaseWithInputsOff(int enabled, int bossDead, string phase, bool inputs)
	{
		var stage = Tutorial(enabled, bossDead);
		Assert.Equal(phase, stage.game.currentPhase);
		Assert.Equal(inputs, stage.input.gameObject.activeSelf);
		Assert.Equal(inputs, Enabled(stage.jumpButton) && Enabled(stage.parryButton));
		Assert.Empty(Host.errors);
	}
}
