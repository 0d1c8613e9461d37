using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

/*
 * This class controls on screen control input, for all of our mobile devices.
 * 
 * There are methods here that can be called JUST FOR DEBUG, in order to get the game go on right away, without
 * the need to press buttons.
 * 
 * You should not use them in the actual level script.
*/
public class InputControl : MonoBehaviour {

	private bool localPaused;
	private int width, height;
	private PlayerControl playerControl;
	private bool pressed;
	private Transform targetReticule;
	private Camera uiCamera;
	private Tweener reticuleAlphaTweener;
	private Tweener reticuleScaleTweener;
	private int figerIdThatAttacked = -1;
	private GameSceneController gameControl;

	// UI
	public UISprite uiSpriteComp;

	/// <summary>
	/// Setting pause also marks input as pressed, so a touch still held when play resumes will not
	/// punch until it is lifted.
	/// </summary>
	public virtual bool paused {
		get {
			return localPaused;
		}
		set {
			localPaused = value;
			pressed = true;
		} 
	}

	// Use this for initialization
	public virtual void Start () {
		width = Screen.width;
		height = Screen.height;
		playerControl = (PlayerControl) GameObject.FindWithTag("Player").GetComponent(typeof(PlayerControl));
		targetReticule = GameObject.Find("Target Reticule").transform;
		uiSpriteComp = (UISprite) targetReticule.GetComponent(typeof(UISprite));
		uiCamera = (Camera) GameObject.Find("UICamera").GetComponent(typeof(Camera));
		gameControl = (GameSceneController) FindObjectOfType(typeof(GameSceneController));
	}

	/* 
	 * For TEST or for PlayTEST.
	 * Enables a rapid jump testing.
	 * It keeps pressing jump at short random intervals.
	 */
	public virtual void JumpTest() {
		// Cancelling first keeps repeated calls from stacking extra invoke chains. Each press is
		// 0.01 to 0.2 s after the last.
		CancelInvoke("JumpTest");
		jumpPressed();
		Invoke("JumpTest", Random.Range(0.01f, 0.2f));
	}
	
	/* 
	 * For TEST or for PlayTEST.
	 * Enables a rapid parry testing.
	 * It keeps pressing parry at short random intervals.
	 */
	public virtual void ParryTest() {
		CancelInvoke("ParryTest");
		parryPressed();
		Invoke("ParryTest", Random.Range(0.01f, 0.2f));
	}

	/* 
	 * For TEST or for PlayTEST.
	 * Enables a rapid punch testing.
	 * It keeps punching at short random intervals.
	 */
	public virtual void PunchTest() {
		CancelInvoke("PunchTest");
		playerControl.attack(new Vector2(300,150));
		Invoke("PunchTest", Random.Range (0.01f, 0.2f));
	}

	// Update is called once per frame
	public virtual void Update () {
		if (paused) return;

		Vector2 touchPosition = new Vector2();
		bool inputDown = false;

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			inputDown = (Input.touchCount > 0);
			if (inputDown) {
				// Uses the most recent touch when several fingers are down.
				touchPosition = Input.touches[Input.touchCount - 1].position;
			}
		} else {
			inputDown = Input.GetMouseButton(0);
			if (inputDown) {
				touchPosition = Input.mousePosition;
			}
		}

		// Punch
		if (inputDown && !pressed && touchPosition.x > (width - 3 * width / 4)) {
			// Reached only for a new press, not a held one, in the right three quarters of the
			// screen. With width 1024, x must exceed 1024 - 768 = 256.
			pressed = true;
			// Only mobile records the attacking finger. On desktop the press ends when the mouse
			// button is released.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
				figerIdThatAttacked = Input.touches[Input.touchCount - 1].fingerId;
			playerControl.attack(touchPosition);
			Vector2 viewportPoint = new Vector2();
			// Screen pixels are turned into 0..1 viewport coordinates for the UI camera.
			viewportPoint.x = Mathf.Clamp01 (touchPosition.x / Screen.width);
			viewportPoint.y = Mathf.Clamp01 (touchPosition.y / Screen.height);

			targetReticule.position = uiCamera.ViewportToWorldPoint(viewportPoint);
			targetReticule.localPosition = NGUIMath.ApplyHalfPixelOffset(targetReticule.localPosition, targetReticule.localScale);
			// Both tweeners are always created together, so the alpha tweener exists whenever the
			// scale one does.
			if (reticuleScaleTweener != null) {
				reticuleScaleTweener.Kill();
				reticuleAlphaTweener.Kill();
			}
			// The reticule pops in at 326, shrinks to 272 and grows back. Alpha goes 0, 1, 0 over
			// the same 0.4 s.
			targetReticule.localScale = new Vector3(326, 326, 1);
			uiSpriteComp.alpha = 0;
			reticuleAlphaTweener = HOTween.To(uiSpriteComp, .2f, new TweenParms().Prop("alpha", 1).Loops(2, LoopType.Yoyo).Ease(EaseType.Linear));
			reticuleScaleTweener = HOTween.To(targetReticule, .2f, new TweenParms().Prop("localScale", new Vector3(272, 272, 1)).Loops(2, LoopType.Yoyo).Ease(EaseType.Linear));
		}
		// While touches remain, only the end or cancel of the attacking finger re-arms the punch.
		// Other fingers on buttons do not.
		if (!inputDown) {
			pressed = false;
		} else {
			foreach (var touch in Input.touches) {
				if (touch.fingerId == figerIdThatAttacked && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
					pressed = false;
					figerIdThatAttacked = -1;
				}
			}
		}
	}

	public virtual void jumpPressed()
	{
		playerControl.jump();
	}

	public virtual void jumpReleased()
	{
		playerControl.jumpStop();
	}
	
	public virtual void parryPressed()
	{
		playerControl.parry();
	}

	public virtual void specialPressed()
	{
		// Removes the overlay's colour tween before the special attack starts.
		Destroy((TweenColor) gameControl.specialOverlaySprite.GetComponent (typeof(TweenColor)));
		playerControl.specialAttack();
	}
}
