/*
 * On start, this builds the top-scores list by creating one prefab instance per stored score and
 * parenting it under this object. Each row shows the boss's headshot icon, name and score, and
 * rows are stacked vertically.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class UITopScores : MonoBehaviour 
{	
	public Transform topScorePrefab;
	
	public virtual void Start ()
	{
		List<TopScore> topScores = TopScores.GetTopScores();
		
		int length = topScores.Count;
		
		Transform topScore = null;	
		
		// These are declared outside the loop, so a boss value other than 1 to 4 keeps the
		// previous row's names, or null on the first row.
		string bossAbbr = null;
		string bossFullName = null;
		
		for(int i = 0; i < length; i++)
		{
			topScore = (Transform) Instantiate(topScorePrefab);
			topScore.parent = transform;
			
			if(topScores[i].boss == 1)
			{
				bossAbbr = "Benjamin";
				bossFullName = "Benjamin";
			}
			else if(topScores[i].boss == 2)
			{
				bossAbbr = "PistolDaimyo";
				bossFullName = "Pistol Daimyo";
			}
			else if(topScores[i].boss == 3)
			{
				bossAbbr = "DrBomb";
				bossFullName = "Dr. Bomb";
			}
			else if(topScores[i].boss == 4)
			{
				bossAbbr = "Zulu";
				bossFullName = "Zulu";
			}
				
			((UISprite) topScore.Find("sprite_enemy").GetComponent(typeof(UISprite))).spriteName = "HeadshotIcon_" + bossAbbr;
			((UILabel) topScore.Find("label_Stage").GetComponent(typeof(UILabel))).text = bossFullName;
			((UILabel) topScore.Find("label_Score").GetComponent(typeof(UILabel))).text = topScores[i].score + "";
			
			// Rows step down 115 units from y = 180, so index 0 sits at 180 and index 2 at -50.
			topScore.localPosition = new Vector3(0, 180 - (i * 115), -30);
			topScore.localScale = Vector3.one;
		}
	}
}
