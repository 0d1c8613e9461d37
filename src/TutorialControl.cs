/*
 * Drives a scripted tutorial boss fight as a numbered step machine. TutorialTrigger volumes call
 * the stepN methods, which set tutorialStep, hold the player, disable inputs and play a dialog
 * sequence. When a dialog ends, onDialogEnd reads tutorialStep to decide what the player may do
 * next: show a pulsing target reticule, highlight the jump or parry button, or enable the special.
 * The button handlers and grappled check the step or phase before advancing. Start must run first,
 * because it caches every scene reference and returns early unless the phase is "TutorialStart".
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

[System.Serializable]
public class TutorialControl : MonoBehaviour {

	private BenjaminControl benjaminControl;
	private PlayerControl playerControl;
	private bool started;
	private GameObject dialog;
	private GameObject inputControl;
	private GameSceneController gameSceneControl;
	private gameDialogController dialogsControl;
	public Transform bossStartPanel;
	private TweenColor specialButtonTweenColor;
	private TweenScale specialButtonTweenScale;
	private TweenColor parryButtonTweenColor;
	private TweenScale parryButtonTweenScale;
	private TweenColor jumpButtonTweenColor;
	private TweenScale jumpButtonTweenScale;
	/// <summary>
	/// Read by onDialogEnd and the button handlers. step8 leaves it at 7 so that parryPressed
	/// accepts the next press.
	/// </summary>
	private int tutorialStep;
	public Transform TargetReticule;
	/// <summary>
	/// Instance of TargetReticule created in Start. PutTargetAt shows it, and step2 and grappled
	/// hide it.
	/// </summary>
	private Transform target;
	/// <summary>
	/// Looping tweens created by PutTargetAt. step2 and grappled kill them, so both rely on
	/// PutTargetAt having run.
	/// </summary>
	private Tweener targetTweener1;
	private Tweener targetTweener2;
	public Transform textHint;

	public virtual IEnumerator Start (){
		tutorialStep = 1;
		gameSceneControl = (GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController)) as GameSceneController);
		// On this early return the remaining fields stay null.
		if (gameSceneControl.currentPhase != "TutorialStart") {
			yield break;
		}
		benjaminControl = (GameObject.Find("BenjaminHolder").GetComponent(typeof(BenjaminControl)) as BenjaminControl);
		benjaminControl.canHit = true;
		playerControl = (GameObject.FindWithTag("Player").GetComponent(typeof(PlayerControl)) as PlayerControl);
		dialog = GameObject.Find("Dialog GUI");
		dialogsControl = (GameObject.Find("DialogManager").GetComponent(typeof(gameDialogController)) as gameDialogController);
		dialog.SetActive(false);
		gameSceneControl.InputsEnabled(false);
		gameSceneControl.SpecialEnabled(false);
		// Suspends the coroutine until a later frame before the button lookups.
		yield return new WaitForSeconds(0);
		specialButtonTweenColor = (GameObject.Find("SpecialButton").GetComponent(typeof(TweenColor)) as TweenColor);
		specialButtonTweenScale = (GameObject.Find("SpecialButton").GetComponent(typeof(TweenScale)) as TweenScale);
		parryButtonTweenColor = ((Object.FindObjectOfType(typeof(ParryButtonControl)) as ParryButtonControl).GetComponent(typeof(TweenColor)) as TweenColor);
		parryButtonTweenScale = ((Object.FindObjectOfType(typeof(ParryButtonControl)) as ParryButtonControl).GetComponent(typeof(TweenScale)) as TweenScale);
		jumpButtonTweenColor = ((Object.FindObjectOfType(typeof(jumpButtonControl)) as jumpButtonControl).GetComponent(typeof(TweenColor)) as TweenColor);
		jumpButtonTweenScale = ((Object.FindObjectOfType(typeof(jumpButtonControl)) as jumpButtonControl).GetComponent(typeof(TweenScale)) as TweenScale);
		// Starts hidden, at the same 272 scale that PutTargetAt tweens toward.
		target = (Object.Instantiate(TargetReticule) as Transform);
		target.gameObject.SetActive(false);
		target.parent = GameObject.Find("GameScene UI").transform;
		target.localScale = new Vector3(272, 272, 1);
	}

	/// <summary>
	/// Started as a coroutine by a trigger. It holds the player for 3 s, shows the stage panel for
	/// 4 s, then plays dialog part 1. It also registers step2 as the hit callback, so hitting
	/// Benjamin advances the tutorial.
	/// </summary>
	public virtual IEnumerator step1 (){
		started = true;
		benjaminControl.play = true;
		playerControl.StopPlayer(true);
		yield return new WaitForSeconds(3);
		var panel = (Instantiate(bossStartPanel) as Transform);
		panel.parent = GameObject.Find("CenterAnchor").transform;
		(panel.GetComponent(typeof(TransitionScreenControl)) as TransitionScreenControl).SetText(Localization.Localize("title_text_bossfight_panel_stage1"));
		(panel.GetComponent(typeof(TransitionScreenControl)) as TransitionScreenControl).PlayAnimation();
		panel.localPosition = new Vector3(0, 0, 0);
		yield return new WaitForSeconds(4);
		dialog.SetActive(true);
		dialogsControl.playSequence("Tutorial_Bravoman_part_1", onDialogEnd);
		benjaminControl.setOnHitCallback(step2);
	}

	public virtual void  step2 (){
		targetTweener1.Kill();
		targetTweener2.Kill();
		target.gameObject.SetActive(false);
		tutorialStep = 2;
		dialog.SetActive(true);
		gameSceneControl.InputsEnabled(false);
		dialogsControl.playSequence("Tutorial_Bravoman_part_3", onDialogEnd);
	}

	public virtual void  step3 (){
		tutorialStep = 3;
		dialog.SetActive(true);
		playerControl.StopPlayer(true);
		gameSceneControl.InputsEnabled(false);
		dialogsControl.playSequence("Tutorial_Bravoman_part_4", onDialogEnd);
	}

	public virtual void  step4 (){
		tutorialStep = 4;
		dialog.SetActive(true);
		playerControl.StopPlayer(true);
		// Gravity off and zero velocity keep the player hanging in place during the dialog. step5
		// turns gravity back on.
		playerControl.gameObject.rigidbody.useGravity = false;
		playerControl.gameObject.rigidbody.velocity = new Vector3(0, 0, 0);
		gameSceneControl.InputsEnabled(false);
		dialogsControl.playSequence("Tutorial_Bravoman_part_5", onDialogEnd);
	}

	public virtual void  step5 (){
		playerControl.gameObject.rigidbody.useGravity = true;
		tutorialStep = 5;
		playerControl.StopPlayer(false);
		gameSceneControl.InputsEnabled(false);
	}

	public virtual void  step6 (){
		print("step6");
		tutorialStep = 6;
		dialog.SetActive(true);
		playerControl.StopPlayer(true);
		gameSceneControl.InputsEnabled(false);
		dialogsControl.playSequence("Tutorial_Bravoman_part_6", onDialogEnd);
	}

	public virtual void  step7 (){
		print("step7");
		tutorialStep = 7;
		dialog.SetActive(true);
		playerControl.StopPlayer(true);
		gameSceneControl.InputsEnabled(false);
		dialogsControl.playSequence("Tutorial_Bravoman_part_7", onDialogEnd);
	}

	/// <summary>
	/// A time scale of 0 freezes the scene until step9 sets it back to 1. The pause button's
	/// collider is disabled meanwhile.
	/// </summary>
	public virtual void  step8 (){
		gameSceneControl.EnableParry(true);
		playerControl.StopPlayer(true);
		tutorialStep = 7;
		Time.timeScale = 0;
		GameObject.Find("PauseButton").collider.enabled = false;
		InstructPlayerToParry();
	}

	public virtual void  step9 (){
		Time.timeScale = 1;
		playerControl.StopPlayer(false);
		GameObject.Find("PauseButton").collider.enabled = true;
	}

	public virtual void  step10 (){
		tutorialStep = 10;
		playerControl.StopPlayer(true);
		gameSceneControl.InputsEnabled(false);
		dialogsControl.playSequence("Tutorial_Bravoman_part_8", onDialogEnd);
		// Raises the special's boss damage before the special button is offered in step 10.
		playerControl.specialBossDamage = 1000;
	}

	/// <summary>
	/// Setting step 12 makes the end of dialog part 10 load the next scene. The 0.5 s wait delays
	/// the boss's special-hit reaction.
	/// </summary>
	public virtual IEnumerator specialPressed (){
		if (gameSceneControl.currentPhase != "TutorialStart") {
			yield break;
		}
		tutorialStep = 12;
		yield return new WaitForSeconds(0.5f);
		benjaminControl.OnSpecialHit();
		dialogsControl.playSequence("Tutorial_Bravoman_part_10", onDialogEnd);
	}

	/// <summary>
	/// Called from the step-10 branch of onDialogEnd, so part 9 plays right after part 8. The end
	/// of part 9 reaches the empty step-11 branch, which leaves the player free to press the
	/// special.
	/// </summary>
	public virtual void  step11 (){
		tutorialStep = 11;
		dialogsControl.playSequence("Tutorial_Bravoman_part_9", onDialogEnd);
	}

	public virtual void  parryPressed (){
		if (tutorialStep == 7) {
			parryButtonTweenColor.Reset();
			parryButtonTweenColor.enabled = false;
			parryButtonTweenScale.Reset();
			parryButtonTweenScale.enabled = false;
			gameSceneControl.EnableParry(false);
			textHint.gameObject.SetActive(false);
			step9();
		}
	}

	public virtual void  jumpPressed (){
		// A jump at step 3 schedules step4 after 0.5 s; a jump at step 4 schedules step5. The
		// upward velocity of 10 launches the player while inputs stay off.
		if (tutorialStep == 3 || tutorialStep == 4) {
			playerControl.StopPlayer(false);
			playerControl.gameObject.rigidbody.velocity = new Vector3(0, 10, 0);
			playerControl.jumping = false;
			playerControl.jumpStop();
			gameSceneControl.InputsEnabled(false);
			jumpButtonTweenColor.Reset();
			jumpButtonTweenColor.enabled = false;
			jumpButtonTweenScale.Reset();
			jumpButtonTweenScale.enabled = false;
			textHint.gameObject.SetActive(false);
			if (tutorialStep == 3) {
				Invoke("step4", 0.5f);
			} else {
				Invoke("step5", 0.5f);
			}
		}
	}

	/// <summary>
	/// Fades alpha from 0 to 1 and back in endless 0.5 s yoyo legs. The tweeners are stored so that
	/// they can be killed later.
	/// </summary>
	private void  PutTargetAt ( Vector3 pos  ){
		target.gameObject.SetActive(true);
		target.localPosition = pos;
		var newScale = new Vector3(272, 272, 1);
		var sprite = (target.GetComponent(typeof(UISprite)) as UISprite);
		sprite.alpha = 0;
		targetTweener1 = Holoville.HOTween.HOTween.To(sprite, 0.5f, new TweenParms().Prop("alpha", 1).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
		targetTweener2 = Holoville.HOTween.HOTween.To(target, 0.5f, new TweenParms().Prop("localScale", newScale).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
	}

	/// <summary>
	/// Ignored outside the tutorial phase. Otherwise it frees the player, turns off attack and
	/// removes the reticule.
	/// </summary>
	public virtual void  grappled (){
		if (gameSceneControl.currentPhase != "TutorialStart") {
			return;
		}
		playerControl.StopPlayer(false);
		gameSceneControl.EnableAttack(false);
		targetTweener1.Kill();
		targetTweener2.Kill();
		target.gameObject.SetActive(false);
	}

	public virtual void  onDialogEnd (){
		// Attack is enabled first; the step-2 and step-10 branches then turn it off again.
		gameSceneControl.EnableAttack(true);
		if (tutorialStep == 1) {
			dialog.SetActive(false);
			benjaminControl.startStep(1);
			PutTargetAt(new Vector3(-47.19f, -190.12f, 0));
		} else if (tutorialStep == 2) {
			dialog.SetActive(false);
			playerControl.StopPlayer(false);
			benjaminControl.startStep(2);
			gameSceneControl.EnableAttack(false);
		} else if (tutorialStep == 3) {
			InstructPlayerToJump("tutorial_Hint_Jump");
		} else if (tutorialStep == 4) {
			InstructPlayerToJump("tutorial_Hint_Jump2");
		} else if (tutorialStep == 5) {
			PutTargetAt(new Vector3(177.4f, 398.3f, 0));
		} else if (tutorialStep == 6) {
			playerControl.StopPlayer(false);
			gameSceneControl.EnableJump(true);
			// The grapple point's collider is enabled only here, so it becomes usable from step 6
			// on.
			var point = GameObject.Find("TutorialLevelSet").transform.Find("Grapple Point Octo").gameObject;
			point.collider.enabled = true;
		} else if (tutorialStep == 7) {
			StartCoroutine(PreStep8Coroutine());
		} else if (tutorialStep == 10) {
			gameSceneControl.EnableAttack(false);
			gameSceneControl.SpecialEnabled(true);
			specialButtonTweenColor.style = UITweener.Style.PingPong;
			specialButtonTweenColor.Play(true);
			specialButtonTweenScale.style = UITweener.Style.PingPong;
			specialButtonTweenScale.Play(true);
			step11();
		} else if (tutorialStep == 11) {
		} else if (tutorialStep == 12) {
			// Stores the tutorial-done flag and the next level name, then loads the levelLoader
			// scene.
			PlayerPrefs.SetInt("TutorialBossDead", 1);
			PlayerPrefs.SetString("levelToLoad", "Intro Cutscenes");
			Application.LoadLevel("levelLoader");
		}
	}

	/// <summary>
	/// Waits 0.7 s only when the boss is less than 10 units ahead on x. For example, a boss at x 25
	/// and a player at x 20 gives a difference of 5, so it waits. The boss then attacks with the
	/// player free to move but with inputs off, and step8 freezes time 1.4 s later for the parry.
	/// </summary>
	private IEnumerator PreStep8Coroutine (){
		print(benjaminControl.transform.position.x - playerControl.transform.position.x);
		if (benjaminControl.transform.position.x - playerControl.transform.position.x < 10) {
			yield return new WaitForSeconds(0.7f);
		}
		StartCoroutine(benjaminControl.attack());
		playerControl.StopPlayer(false);
		gameSceneControl.InputsEnabled(false);
		Invoke("step8", 1.4f);
	}

	/// <summary>
	/// Shared by the step-3 and step-4 hints; only the localized message key differs.
	/// </summary>
	private void  InstructPlayerToJump ( string msgKey  ){
		jumpButtonTweenColor.style = UITweener.Style.PingPong;
		jumpButtonTweenColor.Play(true);
		jumpButtonTweenScale.style = UITweener.Style.PingPong;
		jumpButtonTweenScale.Play(true);
		gameSceneControl.EnableJump(true);
		gameSceneControl.EnableAttack(false);
		textHint.gameObject.SetActive(true);
		textHint.localPosition = new Vector3(220, 40, 0);
		(textHint.GetComponent(typeof(UILabel)) as UILabel).text = Localization.Localize(msgKey);
	}

	private void  InstructPlayerToParry (){
		parryButtonTweenColor.style = UITweener.Style.PingPong;
		parryButtonTweenColor.Play(true);
		parryButtonTweenScale.style = UITweener.Style.PingPong;
		parryButtonTweenScale.Play(true);
		textHint.gameObject.SetActive(true);
		textHint.localPosition = new Vector3(0, 350, 0);
		(textHint.GetComponent(typeof(UILabel)) as UILabel).text = Localization.Localize("tutorial_Hint_Parry");
	}

	public virtual void  Main (){
	}

}
