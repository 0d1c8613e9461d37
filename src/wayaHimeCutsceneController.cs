/*
 * Plays a three-panel ending cutscene at three times game speed, using the same gated stage loop
 * as the intro controllers. Stage 1 animates five parts of panel 1, and stages 2 and 3 swap to
 * panels 2 and 3. After stage 3, Update itself sets DirectToCredits to 1 and levelToLoad to
 * HomeScene, then loads levelLoader.
 */
using UnityEngine;
using System;

[Serializable]
public class wayaHimeCutsceneController : MonoBehaviour {
	private GameObject panel1;
	private GameObject panel2;
	private GameObject panel3;
	
	private Transform panel1BG;
	private Transform panel2BG;
	private Transform panel3BG;
	
	private Transform panel1Char;
	
	private Transform panel1FGChar;
	private Transform panel1FGSmoke;
	
	private Transform panel1FX;
	
	private Transform panel2Char;
	
	private Transform panel3Char1;
	private Transform panel3Char2;
	
	
	private int touchCounter;
	
	private bool skipToNextPanel;
	
	private bool endOfIntroScene;


	public localizationController localize;
	
	public float stageDelayTime = 4.0f;
	
	public int stage;
	
	public bool activated = true;
	
	
	public void Start()
	{
		
		
		// timeScale is global, so the 4-second delay passes in about 1.33 real seconds, and
		// animations run three times faster too.
		Time.timeScale = 3.0f;
		
		panel1 = GameObject.Find("endingCut_Panel1");
		
		panel1BG = panel1.transform.Find("EndingBravoman_BG_P1");
		panel1Char = panel1.transform.Find("EndingBravoman_Char1_p1");
		panel1FGChar = panel1.transform.Find("EndingBravoman_FG_Char1_p1");
		panel1FGSmoke = panel1.transform.Find("EndingBravoman_FG_Smoke_p1");
		panel1FX = panel1.transform.Find("EndingBravoman_FX_p1");
		
		// All three panels are found before panels 2 and 3 are hidden, since GameObject.Find does
		// not return inactive objects.
		panel2 = GameObject.Find("endingCut_Panel2");
		
		panel2BG = panel2.transform.Find("EndingWayaHime_BG_P2");
		
		panel2Char = panel2.transform.Find("EndingWayaHime_Char_P2");
		
		panel3 = GameObject.Find("endingCut_Panel3");
		
		panel3BG = panel3.transform.Find("EndingWayaHime_BG_P3");
		
		panel3Char1 = panel3.transform.Find("EndingWayaHime_Char1_P3");
		panel3Char2 = panel3.transform.Find("EndingWayaHime_Char2_P3");
		
		
		panel2.SetActive(false);
		panel3.SetActive(false);
		
		skipToNextPanel = false;
		
		endOfIntroScene = false;
		
		
		// Start overrides any Inspector value of the public stage, so play always begins at 1.
		stage = 1;
		
		
		touchCounter = 0;
		
	}
	
	
	public void Update()
	{
		
		if(activated && skipToNextPanel == false && endOfIntroScene == false){
			
			
			touchCounter = 0;
			
			// The ending is handled here rather than in a separate method. Stages 1 to 3 play, and
			// the pass that sees 4 sets endOfIntroScene, which blocks later Updates and any
			// pending UpdateStageLevel.
			if(stage > 3){
				
				endOfIntroScene = true;
				// GameInitilization.Start writes 0 to DirectToCredits at launch. The 1 written
				// here holds until it is written again.
				PlayerPrefs.SetInt("DirectToCredits", 1);
				PlayerPrefs.SetString("levelToLoad", "HomeScene");
				
				Application.LoadLevel("levelLoader");
				
			}else{
				localize.printLine(this.stage);
				
				this.playIntroCutscenes();
				
				stage++;
			}
		}
	}
	
	
	public void playIntroCutscenes()
	{
		skipToNextPanel = true;
		
		switch(stage)
		{
			
			case 1:
				
				this.panel1BG.animation.Play("endingBravoman_BG_P1");
				this.panel1Char.animation.Play("endingBravoman_Char_P1");
				this.panel1FGChar.animation.Play("endingBravoman_FG_Char_P1");
				this.panel1FGSmoke.animation.Play("endingBravoman_FG_Smoke_P1");
				this.panel1FX.animation.Play("endingBravoman_FX_P1");
				
			break;
			case 2:
				
				// Each later stage hides the previous panel before showing the next, so only one
				// panel is active at a time.
				panel1.SetActive(false);
				
				panel2.SetActive(true);
				
				this.panel2BG.animation.Play("endingWayaHime_BG_P2");
				this.panel2Char.animation.Play("endingWayaHime_Char_P2");
				
				
			break;
			case 3:
				
				panel2.SetActive(false);
				
				panel3.SetActive(true);
				
				this.panel3BG.animation.Play("endingWayaHime_BG_P3");
				this.panel3Char1.animation.Play("endingWayaHime_Char1_P3");
				this.panel3Char2.animation.Play("endingWayaHime_Char2_P3");
				
			break;
		}
		
		invokeStageUpdate();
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
