/*
 * Plays the opening cutscene through a timed stage counter. While activated and not waiting,
 * Update prints the stage's localized line, runs playIntroCutscenes, and increments stage.
 * playIntroCutscenes closes the gate and schedules UpdateStageLevel after stageDelayTime to reopen
 * it. Panels switch at stage 4 and stage 6, and after stage 7 goToNextLevel picks a game scene
 * from TutorialEnabled.
 */
using UnityEngine;
using System;

[Serializable]
public class introCutsceneController : MonoBehaviour {
	private GameObject panel1;
	private GameObject panel2;
	private GameObject panel3;
	
	private Transform panel1BG;
	private Transform panel2BG;
	private Transform panel3BG;
	
	private Transform panel1Character;
	private Transform panel2Character;
	private Transform panel3Character1;
	private Transform panel3Character2;
	
	private int touchCounter;
	
	private bool skipToNextPanel;
	
	private bool endOfIntroScene;


	public localizationController localize;
	
	public float stageDelayTime = 4.0f;
	
	public int stage = 1;
	
	public bool activated = true;
	
	public bool showPanel1;
	public bool showPanel2;
	public bool showPanel3;
	
	public void Start()
	{
		
		// playIntroCutscenes uses panel1 at stages 1 and 4, panel2 at stages 4 and 6, and panel3
		// at stage 6. Those stages need the matching show flag set, so the references are filled.
		if(showPanel1){
			panel1 = GameObject.Find("introCut_Panel1");
		
			panel1BG = panel1.transform.Find("Intro_Panel1_BG");
		
			panel1Character = panel1.transform.Find("Intro_Panel1_Character");
		}


		if(showPanel2){
			panel2 = GameObject.Find("introCut_Panel2");
		
			panel2BG = panel2.transform.Find("Intro_Panel2_BG");
		
			panel2Character = panel2.transform.Find("Intro_Panel2_Character");
		
			// Panels 2 and 3 start hidden; stages 4 and 6 reveal them.
			panel2.SetActive(false);
		}

		if(showPanel3){
			panel3 = GameObject.Find("introCut_Panel3");
		
			panel3BG = panel3.transform.Find("Intro_Panel3_BG");
		
			panel3Character1 = panel3.transform.Find("Intro_Panel3_CharacterBG");
			panel3Character2 = panel3.transform.Find("Intro_Panel3_CharacterFG");
		
			panel3.SetActive(false);
		}
		
		skipToNextPanel = false;
		
		endOfIntroScene = false;
		
		
		// stage is a public Inspector field, but Start resets it to 1, so a value set there does
		// not choose the first stage.
		stage = 1;
		
		
		touchCounter = 0;
	}
	
	
	public void Update()
	{
		
		if(activated && skipToNextPanel == false && endOfIntroScene == false){
			
			
			touchCounter = 0;
			
			// With the increment below, stages 1 through 7 each play once, and the pass that sees
			// 8 ends the scene. At the default 4-second delay, that is 28 seconds of game time
			// from the first stage.
			if(stage > 7){
				
				goToNextLevel();
				
			}else{
				
				localize.printLine(this.stage);
				
				this.playIntroCutscenes();
				
				stage++;
			}
		}
	}
	
	public void goToNextLevel()
	{
		
		endOfIntroScene = true;
		
		// A value of 1 picks "GameScene 1". Any other value, including an unset key read as 0,
		// picks "GameScene 2".
		if(PlayerPrefs.GetInt("TutorialEnabled") == 1){
			PlayerPrefs.SetString("levelToLoad", "GameScene 1");
		}else{
			PlayerPrefs.SetString("levelToLoad", "GameScene 2");
		}
		
		Application.LoadLevel("levelLoader");
	}
	
	
	public void playIntroCutscenes()
	{
		skipToNextPanel = true;
		
		switch(stage)
		{
			case 1:
				
				this.panel1BG.animation.Play("IntroCutscnes_panel1BG");
				this.panel1Character.animation.Play("IntroCutscnes_panel1Character");
				
			break;
			
			// Stages 2, 3, 5 and 7 start no animation. They only show their localized line and
			// wait out the delay.
			case 2:
			break;
			
			
			case 3:
			break;
			
			case 4:
				
				panel1.SetActive(false);
				panel2.SetActive(true);
				
				this.panel2BG.animation.Play("IntroCutscnes_panel2BG");
				this.panel2Character.animation.Play("IntroCutscnes_panel2Character");
				
			break;
			
			case 6:
				
				panel2.SetActive(false);
				panel3.SetActive(true);
				
				this.panel3BG.animation.Play("IntroCutscnes_panel3BG");
				this.panel3Character1.animation.Play("IntroCutscnes_panel3CharacterBG");
				this.panel3Character2.animation.Play("IntroCutscnes_panel3CharacterFG");
				
				GameObject.Find("TextAnchor").GetComponent<UIAnchor>().relativeOffset = new Vector2(0,1);
				
			break;
			
			
			
			case 7:
				
				print("case 7 line 2");
			break;
		}
		
		this.invokeStageUpdate();
	}
	
	public void invokeStageUpdate()
	{
		// UpdateStageLevel is scheduled by its name as a string, so renaming it breaks this call
		// silently.
		Invoke("UpdateStageLevel",stageDelayTime);
	}
	
	public void UpdateStageLevel()
	{
		if(endOfIntroScene==false){
			skipToNextPanel = false;
		}
	}
}
