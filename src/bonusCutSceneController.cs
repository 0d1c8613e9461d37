using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

//Handles the control of the cutscenes that leads up to bravomaster

[System.Serializable]
public class bonusCutSceneController : MonoBehaviour {

	//Current timescale of this scene
	public int timeScale;

	//Default delay time between dialog
	public float stageDelayTime;

	//enables the cutscene
	public bool activated;

	// external objects that contains gameplay information and effect
	GameObject cliff, AM, WH, BM, BRM, AB, BW, BMCape1, BMCape2, ABCape1, ABCape2;
	
	// transform of the shadow and clouds
	Transform cloud1, cloud2, zuluShadow;
	
	//Dialog controller for this scene
	localizationController dialogController;
	
	//Other UI elements
	UISprite BMSpriteChnage;

    /// <summary>
    /// Read from the "ActivatedPlayer" preference in Start; the bonus cutscene refuses BravoMaster.
    /// </summary>
    PlayableCharacter currentPLayer;
	
	//ReferenceToLocalization System
	public localizationController localize;
	
	//flags
	bool skipToNextPanel = false, endOfBonusScene = false, animateBravoman = false,
	zuluShadowOnBravoman, zuluShadowOnBravowoman, zuluShadowOnBraveman, zuluShadowOnWayaHime, zuluShadowAlphaMan,
	zuluShadowAntiBravoman, stopZuluShadow = false;

	//Other instances
	float zuluXPos;
	int stage = 1;
	/// <summary>
	/// One entry per character from Bravoman to AntiBravoman, indexed by the PlayableCharacter
	/// value.
	/// </summary>
	List<bool> beatWith = new List<bool>();

	public virtual void Start ()
	{
        // Set before the BravoMaster check, which overrides it with zero to freeze the scene.
        Time.timeScale = timeScale;
        currentPLayer = (PlayableCharacter)PlayerPrefs.GetInt("ActivatedPlayer");

		if(currentPLayer == PlayableCharacter.BravoMaster)
		{
            Time.timeScale = 0;
			activated = false;
			Debug.LogError ("Please choose another player.");
		}
		
		//get the cloud's transform objects
		cloud1 = GameObject.Find("Cloud_1").transform;
		cloud2 = GameObject.Find("Cloud_2").transform;

		/*get other components*/
		//get cliff's gameobject
		cliff = GameObject.Find ("bg_Cliff");

		//get zulu shadow's transform
		zuluShadow = GameObject.Find ("zulu_shadow").transform;
		
		//get the game objects associated with each player
		BM = GameObject.Find("bravoman");
		BW = GameObject.Find("bravowoman");
		BRM = GameObject.Find("braveman");
		WH = GameObject.Find("wayahime");
		AM = GameObject.Find("alpha");
		AB = GameObject.Find("antibravoman");

		
		BMCape1 = GameObject.Find ("bravoman_01");
		BMCape2 = GameObject.Find ("bravoman_02");
		ABCape1 = GameObject.Find("antibravoman_01");
		ABCape2 = GameObject.Find("antibravoman_02");
	
		BMSpriteChnage = (UISprite)BM.GetComponent(typeof(UISprite));
		
		//Deactivate all players
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject player in players) 
		{ player.SetActive(false); }
		
		//Get the controller for this scene
		dialogController = (localizationController)GameObject.Find("Dialog Controller").GetComponent(typeof(localizationController));
		// The dialog sequence name is built from the enum name, for example
		// "BonusCutScene_Bravoman".
		dialogController.sequence = "BonusCutScene_" + currentPLayer.ToString() ;

		/* Get the game bosses that the player has beat */
		int numBossBeat = 0;
				
		// Only the first six characters are checked; BravoMaster has no clear flag of its own
		// here.
		for(int i = 0; i < 6; ++i)
		{
			PlayableCharacter character = ((PlayableCharacter)(i));
			// A character counts as beaten only when its "StageClear3" preference equals exactly
			// 1.
			beatWith.Add (PlayerPrefs.GetInt ("StageClear3" + character.ToString ()) == 1);

			if(beatWith[i])
				++numBossBeat;
		}

		//Sequence of Zulu Shadow on character		
		switch(numBossBeat)
		{
			// The more bosses beaten, the further left the shadow travels before it stops; with
			// zero or six beaten zuluXPos keeps its default of 0.
			case 1: zuluXPos = 1.9f; break;
			case 2: zuluXPos = 1.6f; break;
			case 3: zuluXPos = 1.3f; break;
			case 4: zuluXPos = 0.83f; break;
			case 5: zuluXPos = 0.49f; break;
		}

		// Flags are reset so a reloaded scene starts at the first stage.
		skipToNextPanel = false;
		endOfBonusScene = false;
		stage = 1;
	}
	
	
	public virtual void Update () 
	{

		//states that Dialog system is done printing the sentences
		if(activated && !skipToNextPanel && !endOfBonusScene) 
		{
			//Update the Dialog Controller with the current scene
			if(stage > 2) goToNextLevel();
			else
			{
				// Each pass prints one line and plays its panel; stage then grows until it passes
				// 2 and the scene ends.
				localize.printLine(stage);
				playIntroCutscenes();
				++stage;
			}
		}

		//pause zulu shadow when it reaches the character's position
		if(zuluShadow.position.x < zuluXPos && !stopZuluShadow)
		{ 
			zuluShadow.animation.Stop();
			stopZuluShadow = true;
		}

		//Make the characters greyscale
		if(zuluShadow.position.x < 1.35f && zuluShadowOnBravoman) zuluShadowOnPlayer("BM");
		if(zuluShadow.position.x < 0.84f && zuluShadowOnBravowoman) zuluShadowOnPlayer("BW");
		if(zuluShadow.position.x < 0.934f && zuluShadowOnBraveman) zuluShadowOnPlayer("BRM");
		if(zuluShadow.position.x < 0.55f && zuluShadowOnWayaHime) zuluShadowOnPlayer("WH");
		if(zuluShadow.position.x < 1.306f && zuluShadowAlphaMan) zuluShadowOnPlayer("AM");
		if(zuluShadow.position.x < 1.422f && zuluShadowAntiBravoman) zuluShadowOnPlayer("AB");
	}
	
	/* We blend two sprites together to create a naturally animated game objects */
	public virtual void blendSprites(System.Object sp1, System.Object sp2)
	{
		// The two sprites fade in opposite directions forever, so one shows while the other hides.
		HOTween.To(sp1, 0.4f, new TweenParms().Prop("color", new Color(1,1,1,0)).Loops(-1, LoopType.Yoyo));
		HOTween.To(sp2, 0.4f, new TweenParms().Prop("color", new Color(1,1,1,1)).Loops(-1, LoopType.Yoyo));
	}

	/* Grey-scale the characters */
	public virtual void zuluShadowOnPlayer(string player)
	{
		// Unknown codes are ignored; each case clears its flag first so Update does not start a
		// new tween every frame.
		switch(player)
		{
			case "BM":
			{
				zuluShadowOnBravoman = false;
				NGUIAnimationAdapter BMColorAdapter = (NGUIAnimationAdapter)BM.GetComponent(typeof(NGUIAnimationAdapter));
				// Grey at 0.4 keeps full alpha, so the character stays visible but dimmed.
				HOTween.To (BMColorAdapter, 1.5f, new TweenParms().Prop("color", new Color(0.4f, 0.4f, 0.4f, 1)));
			}break;
			case "BW":
			{
				zuluShadowOnBravowoman = false;
				
				NGUIAnimationAdapter BWColorAdapter = (NGUIAnimationAdapter)BW.GetComponent(typeof(NGUIAnimationAdapter));
				HOTween.To (BWColorAdapter, 2f, new TweenParms().Prop("color", new Color(0.4f, 0.4f, 0.4f, 1)));
			}break;
			case "BRM":
			{
				zuluShadowOnBraveman = false;
				
				NGUIAnimationAdapter BRMColorAdapter = (NGUIAnimationAdapter)BRM.GetComponent(typeof(NGUIAnimationAdapter));
				HOTween.To (BRMColorAdapter, 2f, new TweenParms().Prop("color", new Color(0.4f, 0.4f, 0.4f, 1)));
			}break;
			case "WH":
			{
				zuluShadowOnWayaHime = false;
				
				NGUIAnimationAdapter WHColorAdapter = (NGUIAnimationAdapter)WH.GetComponent(typeof(NGUIAnimationAdapter));
				HOTween.To (WHColorAdapter, 2f, new TweenParms().Prop("color", new Color(0.4f, 0.4f, 0.4f, 1)));
			}break;
			case "AM":
			{
				zuluShadowAlphaMan = false;
				
				NGUIAnimationAdapter AMColorAdapter = (NGUIAnimationAdapter)AM.GetComponent(typeof(NGUIAnimationAdapter));
				HOTween.To (AMColorAdapter, 2f, new TweenParms().Prop("color", new Color(0.4f, 0.4f, 0.4f, 1)));
			}break;
			case "AB":
			{
				zuluShadowAntiBravoman = false;
				
				NGUIAnimationAdapter ABColorAdapter = (NGUIAnimationAdapter)AB.GetComponent(typeof(NGUIAnimationAdapter));
				HOTween.To (ABColorAdapter, 2f, new TweenParms().Prop("color", new Color(0.4f, 0.4f, 0.4f, 1)));
			}break;
		}
	}
	
	/// <summary>
	/// Skipping goes straight to the final phase, whatever stage the dialog reached.
	/// </summary>
	public virtual void pressedSkip()
	{ goToNextLevel(); }
	
	//The final phase of the cut scene, which would eventually proceed to the next scene
	public virtual void goToNextLevel()
	{
		//Collect the number of bosses the player had beat and determine if it is enough to goto
		//the next stage bravomaster
		bool BMSTRClearStatus = true; 
		// Set first so a pending UpdateStageLevel call and Update cannot advance the stages again.
		endOfBonusScene = true;
	
		// BravoMaster unlocks only when all six characters were beaten; one miss sends the player
		// home.
		for(int i = 0; i < 6; ++i)
		{
			if(beatWith[i] == false)
			{
				BMSTRClearStatus = false;
				break;
			}
		}
		
		if(BMSTRClearStatus)
		{
			PlayerPrefs.SetInt("ActivatedPlayer",(int)PlayableCharacter.BravoMaster);
			// Level 4 is stored together with the BravoMaster selection for the intro cutscene
			// that follows.
			PlayerPrefs.SetInt("CurrentLevel", 4);
			
			//go to the intro cutscene for bravomaster
			PlayerPrefs.SetString("levelToLoad","BMSTR Intro Cutscenes");
		}
		else
		{PlayerPrefs.SetString("levelToLoad","HomeScene");}
		
		//load the next scene
		Application.LoadLevel("levelLoader");
	}

	//plays bravoman's intro when the player plays with bravoman
	public virtual void playBravoman()
	{
		//setting bravoman to active
		BM.SetActive(true);
		BMCape1.SetActive(true);
		BMCape2.SetActive(true);
		zuluShadowOnBravoman = true;
		
		// The two cape sprites are blended to make the cape look animated.
		NGUIAnimationAdapter BMSpriteAdapter = (NGUIAnimationAdapter)BMCape1.GetComponent(typeof(NGUIAnimationAdapter));
		NGUIAnimationAdapter BMSpriteAfterAdapter = (NGUIAnimationAdapter)BMCape2.GetComponent(typeof(NGUIAnimationAdapter));
		
		//Blend the sprites together
		blendSprites(BMSpriteAdapter, BMSpriteAfterAdapter);
	}

	public virtual void playAntiBravoman()
	{
		AB.SetActive(true);
		zuluShadowAntiBravoman = true;
		
		ABCape1.SetActive(true);
		ABCape2.SetActive(true);

		NGUIAnimationAdapter ABSpriteAdapter = (NGUIAnimationAdapter)ABCape1.GetComponent(typeof(NGUIAnimationAdapter));
		NGUIAnimationAdapter ABSpriteAfterAdapter = (NGUIAnimationAdapter)ABCape2.GetComponent(typeof(NGUIAnimationAdapter));

		blendSprites(ABSpriteAdapter, ABSpriteAfterAdapter);
	}

	/// <summary>
	/// Stage 1 starts the shadow and clouds and shows only the beaten characters; stage 2 only
	/// waits.
	/// </summary>
	public virtual void playIntroCutscenes()
	{
		//Disables flag that proceeds to next cutscene
		skipToNextPanel = true;
		//play suitable cutscenes
		switch(stage)
		{
			case 1:
			{
				zuluShadow.animation.Play("ZuluShadow");
				cloud1.animation.Play("cloud1Loop");
				cloud2.animation.Play("cloud2Loop");				
				
				// Indexing by the enum value relies on beatWith being filled in the enum order.
				if(beatWith[(int)PlayableCharacter.Bravoman])
					playBravoman();
				if(beatWith[(int)PlayableCharacter.BravoWoman])
				{
					BW.SetActive(true);
					zuluShadowOnBravowoman = true;
				}
				if(beatWith[(int)PlayableCharacter.Braveman])
				{
					BRM.SetActive(true);
					zuluShadowOnBraveman = true;
				}
				if(beatWith[(int)PlayableCharacter.WayaHime])
				{
					WH.SetActive(true);
					zuluShadowOnWayaHime = true;
				}
				if(beatWith[(int)PlayableCharacter.Alpha])
				{
					AM.SetActive(true);
					zuluShadowAlphaMan = true;
				}
				if(beatWith[(int)PlayableCharacter.AntiBravoman])
					playAntiBravoman ();
				
				
			}
			break;
			case 2:
			{
			}break;
		}

		// The next stage waits stageDelayTime seconds so the dialog and animation can finish.
		invokeStageUpdate();
	}
	
	public virtual void invokeStageUpdate()
	{ Invoke ("UpdateStageLevel", stageDelayTime); }
	
	/*Triggered when the animation clip and dialog is completed. */
	public virtual void UpdateStageLevel()
	{
		//skip normal routine if the cutscene is already ended
		if(!endOfBonusScene)
			skipToNextPanel = false;
	}
}
