/*
 * Builds the boss selector from saved progress, checking bosses 1 to 4 against their BossKilled
 * flags. For a killed boss, each difficulty shows stars computed by GetStars from its saved score,
 * and a difficulty opens only after the one before it earned three stars. A boss not yet killed is
 * blacked out, its name hidden, and all three difficulty buttons grayed.
 */
using UnityEngine;

public class BossBattleUI : MonoBehaviour {
	public GameObject cannotPlayPopup;
	public void Awake()
	{
		var unlocked = false;
		string bossStage = null;
		
		// The loop visits only i = 1 to 4. PlayerPrefs.GetInt returns 0 for a missing key, so a
		// boss with no saved kill counts as locked.
		for( int i=1; i<5; i++){
			unlocked = (PlayerPrefs.GetInt("BossKilled"+i) == 1);
			bossStage = "Stage"+i;
			if(unlocked){
				
				// hasScore gates the later difficulties. Once a level earns fewer than three
				// stars, every later level of this boss goes through DisableButton. For example,
				// with 3 stars then 2, level 1 shows three stars, level 2 shows two, and level 3
				// is disabled.
				var hasScore = true;
				
				for( int j=1; j<4; j++){
					if(hasScore){
						var scoreNum = (PlayerPrefs.GetInt("Boss"+i+"_Difficulty_"+j+"_Score"));
						
						
						var stars = GetStars(i,j,scoreNum);
						
					
						// These checks are not exclusive. At 0 stars all three sprites are hidden,
						// and at 2 stars only Star3 is hidden.
						if( stars < 3 ){
							transform.Find(bossStage + "/Level" +j + "/Star3").gameObject.SetActive(false);
							hasScore = false;
						}
						if( stars < 2 ){
							transform.Find(bossStage + "/Level" +j + "/Star2").gameObject.SetActive(false);
						}
						if( stars < 1 ){
							transform.Find(bossStage + "/Level" +j + "/Star1").gameObject.SetActive(false);
						}
					}else{
						DisableButton(bossStage,j); 
					}
				}
			}else{
				
				transform.Find(bossStage +"/Sprite").GetComponent<UISprite>().color = Color.black;
				transform.Find(bossStage +"/BossLabel").GetComponent<UILabel>().text = "????????";
				
				
				// Locked levels are only grayed. Unlike DisableButton, this leaves their UIButton
				// enabled.
				for( int j=1; j<4; j++){
					GrayOutButton(bossStage,j); 
				}
				
			}
				
			
			
		}
	}
	private void TestScores()
	{
	}
	
	
	/// <summary>
	/// Hides all three star sprites and tints the level background to half-gray at half alpha.
	/// </summary>
	private void GrayOutButton(string stage, int level)
	{
		transform.Find(stage + "/Level" +level + "/Star1").gameObject.SetActive(false);
		transform.Find(stage + "/Level" +level + "/Star2").gameObject.SetActive(false);
		transform.Find(stage + "/Level" +level + "/Star3").gameObject.SetActive(false);
		transform.Find(stage + "/Level" +level + "/BG").GetComponent<UISprite>().color = new Color(0.5f,0.5f, 0.5f, 0.5f);
	}
	/// <summary>
	/// Grays the level out first, then turns off both the button's isEnabled state and the UIButton
	/// component.
	/// </summary>
	private void DisableButton(string stage,int level)
	{
		GrayOutButton(stage, level);
		transform.Find(stage + "/Level" +level + "/BG").GetComponent<UIButton>().isEnabled = false;
		transform.Find(stage + "/Level" +level + "/BG").GetComponent<UIButton>().enabled = false;
		
	}
	
	/// <summary>
	/// Maps a score to 0 to 3 stars using thresholds set per boss and per difficulty. Every test is
	/// strictly greater-than, and a stage outside 1 to 4 or a level outside 1 to 3 returns 0.
	/// Example: stage 1, level 1 with a score of 21775 is not above 21775 but is above 16331, so it
	/// gets 1 star.
	/// </summary>
	public static int GetStars(int stage,int level, int score)
	{
		var stars =0;
		
		switch(stage)
		{
			case 1:
				switch(level)
				{
					case 1:
				
						if(score > 63100){
							stars = 3;
						}else if (score > 21775){
							stars =2;
						}else if (score > 16331){
							stars = 1;
						}
					
					break;
					case 2:
					if(score > 94350){
							stars = 3;
						}else if (score > 36131){
							stars = 2;
						}else if (score > 1){
							stars = 1;
						}
					break;
					case 3:
						if(score > 125600){
							stars = 3;
						}else if (score > 56131){
							stars = 2;
						}else if (score > 27084){
							stars = 1;
						}
					break;
					
				}
			break;
			case 2:
				switch(level)
				{
					case 1:
				
						if(score > 81849){
							stars = 3;
						}else if (score > 18299){
							stars =2;
						}else if (score > 5466){
							stars = 1;
						}
					
					break;
					case 2:
					if(score > 122474){
							stars = 3;
						}else if (score > 35187){
							stars = 2;
						}else if (score > 12262){
							stars = 1;
						}
					break;
					case 3:
						if(score > 163099){
							stars = 3;
						}else if (score > 56215){
							stars = 2;
						}else if (score > 21766){
							stars = 1;
						}
					break;
				}
			break;
			case 3:
				switch(level)
				{
					case 1:
				
						if(score > 50300){
							stars = 3;
						}else if (score > 28742){
							stars =2;
						}else if (score > 1828){
							stars = 1;
						}
					
					break;
					case 2:
					if(score > 37650){
							stars = 3;
						}else if (score > 26353){
							stars = 2;
						}else if (score > 3765){
							stars = 1;
						}
					break;
					case 3:
						if(score > 50150){
							stars = 3;
						}else if (score > 37612){
							stars = 2;
						}else if (score > 5641){
							stars = 1;
						}
					break;
				}
			break;
			
			case 4:
				switch(level)
				{
					case 1:
				
						if(score > 22635){
							stars = 3;
						}else if (score > 15089){
							stars =2;
						}else if (score > 1809){
							stars = 1;
						}
					
					break;
					case 2:
					if(score > 33885){
							stars = 3;
						}else if (score > 26353){
							stars = 2;
						}else if (score > 3649){
							stars = 1;
						}
					break;
					case 3:
						if(score > 45135){
							stars = 3;
						}else if (score > 34718){
							stars = 2;
						}else if (score > 5309){
							stars = 1;
						}
					break;
				}
			break;
		}
		
		
		return stars;
		
	
		
	}
}
