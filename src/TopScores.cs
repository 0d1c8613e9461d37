/*
 * Keeps a cached table of up to ten best scores, each paired with a boss value and stored in
 * PlayerPrefs, and sends added scores to a leaderboard unless Global.isKindle() is true.
 * GetTopScores loads the table from slot keys 1 to 10 on its first call and seeds three default
 * entries when no slot exists. AddScore edits that same cached list and rewrites the prefs keys of
 * the slot it changed.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TopScores : MonoBehaviour {
	
	public  const 	 string GOOGLE_LEADERBOARD_ID = "YOUR_LEADERBOARD_ID"; 
	
	static private List<TopScore> topScores;	
	static public List<TopScore> GetTopScores(){
		if(topScores == null){
			topScores = new List<TopScore>();
			// Slots 1 through 10 are probed, and a slot counts as present only when its Boss key
			// exists.
			for(var i=1; i < 11; i++){
				if(PlayerPrefs.HasKey("TopScore"+ i + "Boss")){
					topScores.Add(new TopScore(i
											 , PlayerPrefs.GetInt("TopScore"+ i + "Boss")
										     , PlayerPrefs.GetInt("TopScore"+ i +"Score")
											   ));
				}
		  }
		  
		  // The seeded entries are written to prefs as well, so the next run loads them instead of
		  // seeding again.
		  if(topScores.Count == 0){
	

				PlayerPrefs.SetInt("TopScore"+ 1 + "Boss", 1);
				PlayerPrefs.SetInt("TopScore"+ 1 +"Score", 5000);
				topScores.Add(new TopScore(1 , 1 , 5000));
				

				PlayerPrefs.SetInt("TopScore"+ 2 + "Boss", 2);
				PlayerPrefs.SetInt("TopScore"+ 2 +"Score", 7500);
				topScores.Add(new TopScore(2 , 2 , 7500));

				PlayerPrefs.SetInt("TopScore"+ 3 + "Boss", 3);
				PlayerPrefs.SetInt("TopScore"+ 3 +"Score", 10000);
				topScores.Add(new TopScore(3 , 3 , 10000));

		  }
		  topScores.Sort();
		  topScores.Reverse();


		}
		return topScores;
	}
	
	static public void AddScore(int boss, int score){
		List<TopScore> topS = GetTopScores();
		
		// A score enters a table with free slots; a full table only if it beats the current lowest
		// (ties do not get in).
		if(topS.Count < 10 || topS[topS.Count-1].score < score){
			// A new entry takes the next free slot, or a full table's last entry is replaced and
			// its slot index reused, so keys stay within slots 1 to 10; with the three defaults, a
			// score of 8000 is stored as slot 4.
			TopScore lowest = null;
			if(topS.Count < 10){
				lowest = new TopScore(topS.Count + 1, boss, score);
				topS.Add(lowest);
			
			}else{
				lowest = new TopScore(topS[topS.Count-1].index, boss, score);
				topS[topS.Count-1] = lowest;
			}
			
			PlayerPrefs.SetInt("TopScore"+ lowest.index + "Boss", lowest.boss);
			PlayerPrefs.SetInt("TopScore"+ lowest.index +"Score", lowest.score);
			topScores.Sort();
			topScores.Reverse();
		}

		// The score is submitted whether or not it entered the local table.
		if(Global.isKindle()){
			return;
		}
		PlayGameServices.submitScore(GOOGLE_LEADERBOARD_ID, score);


	}
	
}
