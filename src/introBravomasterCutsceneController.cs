/*
 * Plays a four-panel cutscene. While activated, Update moves one stage at a time, printing that
 * stage's localized line and starting its panel. playIntroCutscenes then blocks further moves
 * until UpdateStageLevel, invoked after stageDelayTime, clears skipToNextPanel. After stage 4,
 * goToNextLevel sets levelToLoad to SpaceScene and loads the levelLoader scene.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

[Serializable]
public class introBravomasterCutsceneController : MonoBehaviour {
	
	public bool activated;
	
	public localizationController localize;
	
	public float stageDelayTime = 4.0f;
	
	private int stage;
	
	private bool skipToNextPanel;
	
	private bool endOfScene;
	
	private Transform bg;
	private Transform char1;
	private Transform char2;
	private Transform char3;
	private Transform char4;
	
	private NGUIAnimationAdapter char1Color;
	private NGUIAnimationAdapter char2Color;
	private NGUIAnimationAdapter char3Color;
	private NGUIAnimationAdapter char4Color;
	
	public void Start()
	{
		// timeScale is global, so this also speeds animations and Invoke delays. The 4-second
		// stageDelayTime passes in about 0.8 real seconds.
		Time.timeScale = 5.0f;
		
		bg = GameObject.Find("BMASTER_Intro_BG").transform;
		char1 = GameObject.Find("BMASTER_Intro_CharP1").transform;
		char2 = GameObject.Find("BMASTER_Intro_CharP2").transform;
		char3 = GameObject.Find("BMASTER_Intro_CharP3").transform;
		char4 = GameObject.Find("BMASTER_Intro_CharP4").transform;
		
		char1Color = (NGUIAnimationAdapter) char1.GetComponent(typeof(NGUIAnimationAdapter));
		char2Color = (NGUIAnimationAdapter) char2.GetComponent(typeof(NGUIAnimationAdapter));
		char3Color = (NGUIAnimationAdapter) char3.GetComponent(typeof(NGUIAnimationAdapter));
		char4Color = (NGUIAnimationAdapter) char4.GetComponent(typeof(NGUIAnimationAdapter));
		
		// Hides every active object tagged Player for the cutscene. FindGameObjectsWithTag returns
		// only active objects.
		System.Array.ForEach(GameObject.FindGameObjectsWithTag("Player"), delegate(GameObject go){go.SetActive(false);});
		
		skipToNextPanel = false;
		
		endOfScene = false;		
		
		stage = 1;
	}

	public void Update()
	{
		// Three gates apply: activated must be set, the previous panel's delay must have run out,
		// and the scene must not be ending. Each pass plays stage and then increments it, so
		// stages 1 to 4 play, and the pass that sees 5 ends the scene.
		if(activated && skipToNextPanel == false && endOfScene ==false){
			
			if(stage > 4){
				goToNextLevel();
			}else{
				localize.printLine(this.stage);
				this.playIntroCutscenes();
				stage++;
			}
		}
	}
	
	
	public void playIntroCutscenes()
	{
		// Set before the switch, so Update makes no further move until UpdateStageLevel fires.
		skipToNextPanel = true;
		
		switch(stage)
		{
			
			case 1:
			
				char1.gameObject.SetActive(true);
				
			break;
			
			case 2:
				
				char2.gameObject.SetActive(true);
				
				// Each later stage fades the previous character to transparent over 0.5 seconds
				// while fading the new one in over 0.3 seconds, through the adapter's color
				// property.
				HOTween.To(char1Color, 0.5f, "color", new Color(1f, 1f, 1f, 0));
				HOTween.To(char2Color, 0.3f, "color", new Color(1f, 1f, 1f, 1f));
				char2.animation.Play("BMASTER_Intro_CharP2");
				
			break;
			case 3:
				
				char3.gameObject.SetActive(true);
				
				HOTween.To(char2Color, 0.5f, "color", new Color(1f, 1f, 1f, 0));
				HOTween.To(char3Color, 0.3f, "color", new Color(1f, 1f, 1f, 1f));
				char3.animation.Play("BMASTER_Intro_CharP3");
				
			break;
			case 4:
				
				char4.gameObject.SetActive(true);
				
				HOTween.To(char3Color, 0.5f, "color", new Color(1f, 1f, 1f, 0));
				HOTween.To(char4Color, 0.3f, "color", new Color(1f, 1f, 1f, 1f));
				char4.animation.Play("BMASTER_Intro_CharP4");
				
			break;
		}
		
		this.invokeStageUpdate();
		
	}
	
	public void goToNextLevel()
	{
		// Stops Update from calling this again, and stops a pending UpdateStageLevel from
		// reopening the gate.
		endOfScene = true;
		
		PlayerPrefs.SetString("levelToLoad", "SpaceScene");
		
		Application.LoadLevel("levelLoader");
	}
	
	
	public void invokeStageUpdate()
	{
		// UpdateStageLevel is scheduled by its name as a string. Renaming that method breaks the
		// call without a compile error.
		Invoke("UpdateStageLevel",stageDelayTime);
	}
	
	public void UpdateStageLevel()
	{
		if(endOfScene==false){
			skipToNextPanel = false;
		}
	}
}
