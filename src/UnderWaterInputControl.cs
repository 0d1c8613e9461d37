/*
 * Turns underwater-mode input into commands on the player's IUnderwaterPlayerControl. A touch or
 * mouse press on the right half of the screen, or the space key, launches a torpedo; W, S and D
 * move up, move down and boost. Each launch places a UI reticule over the player's fire point and
 * pulses its scale. Start has to run before anything else, because it looks up the reticule,
 * cameras and player by name.
 */
using UnityEngine;
using Holoville.HOTween;

[System.Serializable]
public class UnderWaterInputControl : MonoBehaviour
{
	private bool localPaused						= false;
	private IUnderwaterPlayerControl playerControl;
	private Transform playerTransform;
	private bool pressed							= false;
	private Transform targetReticule;
	private Camera uiCamera;
	
	private Tweener reticuleAlphaTweener			= null;
	private UISprite uiSpriteComp;
	private Vector2 tapStartPosition				= new Vector2(0,0);
	private float tapStartTime						= 0;
	private bool swipeComplete						= false;
	
	private Tweener reticuleScaleTweener			= null;
	
	private Camera mainCamera;
	
	/// <summary>
	/// Setting this marks input as already pressed, so a touch or click held across the pause
	/// cannot launch until it is released.
	/// </summary>
	public virtual bool paused 
	{
        get { return localPaused; } 
        
        set 
        {
            localPaused = value;
            pressed = true;
       }
	}
	
	// Use this for initialization
	public virtual void Start () {		
		targetReticule = GameObject.Find("Target Reticule").transform;
		uiCamera = (Camera)GameObject.Find ("UICamera").GetComponent(typeof(Camera));
		playerTransform = GameObject.Find ("Player").transform;
		
		playerControl = (IUnderwaterPlayerControl)playerTransform.GetComponent(typeof(IUnderwaterPlayerControl));
		
		uiSpriteComp = (UISprite)targetReticule.GetComponent(typeof(UISprite));
		// Fades the reticule alpha toward 0.5 and back, looping forever.
		reticuleAlphaTweener = HOTween.To(uiSpriteComp, 1f, new TweenParms().Prop("alpha", 0.5f).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
		
		targetReticule.localScale = new Vector3(163,163,1);
		
		mainCamera = NGUITools.FindCameraForLayer(playerTransform.gameObject.layer);
		
		positionTargetReticule();
	}
	
	
	public virtual void Update()
	{	
		if(paused)
			return;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Only the first touch is checked. pressed makes a launch fire once per press: it
			// stays set while that touch remains on the right half and clears when the touch
			// leaves or ends.
			if(Input.touchCount > 0 && Input.touches[0].position.x > Screen.width/2f)
			{
				if(!pressed)
				{
					pressed = true;
					launchTorpedoPressed();
				}
			}
			else
			{		
				pressed = false;
			}
		}
		else
		{
			if(Input.GetMouseButton(0) && Input.mousePosition.x > Screen.width/2f)
			{
				if(!pressed)
				{
					launchTorpedoPressed();
					pressed = true;
				}
			}
			else
			{
				pressed = false;
			}
		}
		
		// Keyboard keys are checked on every platform, touch devices included.
		if(Input.GetKeyDown("w"))
		{
			moveUp();
		}
		if(Input.GetKeyDown("s"))
		{
			moveDown();
		}
		if(Input.GetKeyDown("d"))
		{
			acellerate();
		}
		if(Input.GetKeyDown("space"))
		{
			launchTorpedoPressed();
		}		
	}
	
	/// <summary>
	/// Projects the fire point through the main camera into viewport coordinates, then back out
	/// through the UI camera so the reticule sits over it. The reticule keeps its own z.
	/// </summary>
	public virtual void positionTargetReticule()
	{		
		Vector3 firePos = playerTransform.position + playerControl.GetFireOffset();
		
		Vector3 viewportPos = mainCamera.WorldToViewportPoint( firePos );
		
		viewportPos = uiCamera.ViewportToWorldPoint(viewportPos);
		targetReticule.position = new Vector3(viewportPos.x, viewportPos.y, targetReticule.position.z);
	}
	
	public virtual void launchTorpedoPressed()
	{
		positionTargetReticule();
		
		if(reticuleScaleTweener != null)
			reticuleScaleTweener.Kill();
			
		// Restarting from base scale and zero alpha stops pulses from stacking when launches come
		// faster than one pulse, which is two 0.3 s yoyo legs up to 272 and back.
		targetReticule.localScale = new Vector3(163,163,1);
		
		uiSpriteComp.alpha = 0;
			
		//scale ht reticule up and back down
		reticuleScaleTweener = HOTween.To(targetReticule, 0.3f, 
								new TweenParms().
										Prop("localScale", new Vector3(272,272,1)).
										Loops(2, LoopType.Yoyo).
										Ease(EaseType.Linear)
		);
		
		playerControl.launchTorpedo();
	}
	
	public virtual void moveUp()
	{
		playerControl.moveUp();
	}
	
	public virtual void moveDown()
	{
		playerControl.moveDown();
	}
	
	public virtual void acellerate()
	{
		playerControl.boosterPressed();
	}
}
