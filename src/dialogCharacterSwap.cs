/*
 * Shows the speaker for one dialog line: a portrait sprite on the right for bosses or on the left
 * for other characters, the speaker's name in an outlined label, and usually a voice clip.
 * swapCharacter reads a string array whose element 2 is a character code and element 3 a two-digit
 * line number, and the align string picks the side. It relies on Awake having cached the two
 * containers, both sprites and the label, and having hidden both sides. Each left or right call
 * shows that side and hides the other.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class dialogCharacterSwap : MonoBehaviour {
	private Transform LeftContainer;
    private Transform RightContainer;
    private tk2dSprite characterLeftTk2d;
    private tk2dSprite characterRightTk2d;
	private UILabel	characterName;

	/// <summary>
	/// Each boss collection is used only by the right-side case with the matching code and must
	/// contain a sprite named BossPortrait_&lt;code&gt;_&lt;line&gt;.
	/// </summary>
	public tk2dSpriteCollectionData BossPortraitBJ;		// Benjamin
	public tk2dSpriteCollectionData BossPortraitDRB;	// Dr. Bomb
	public tk2dSpriteCollectionData BossPortraitPD;		// Pistol Daimyo
	public tk2dSpriteCollectionData BossPortraitWB1;	// Water Bomber
	public tk2dSpriteCollectionData BossPortraitZULU;	// Zulu
	
	public List<AudioClip> antibravomanVoices0; // Anti-Bravo-Man 0-3 lines
	/// <summary>
	/// The suffix of each numbered list matches element 3 of the name array, so line "02" draws
	/// from the list ending in 2. Any list that can be picked must hold at least one clip, because
	/// Random.Range(0, 0) returns 0 and indexing an empty list throws.
	/// </summary>
	public List<AudioClip> antibravomanVoices1;
	public List<AudioClip> antibravomanVoices2;
	public List<AudioClip> antibravomanVoices3;
	
	public List<AudioClip> bravomanVoices0; // 0-6 lines
	public List<AudioClip> bravomanVoices1;
	public List<AudioClip> bravomanVoices2;
	public List<AudioClip> bravomanVoices3;
	public List<AudioClip> bravomanVoices4;
	public List<AudioClip> bravomanVoices5;
	public List<AudioClip> bravomanVoices6;
	
	public List<AudioClip> bravowomanVoices0; // 0-3 lines
	public List<AudioClip> bravowomanVoices1;
	public List<AudioClip> bravowomanVoices2;
	public List<AudioClip> bravowomanVoices3;
	
	public AudioClip communicatorSound; // Bravoman and Alpha-Man
	
	public List<AudioClip> alphaManVoices0; // 0-3 lines
	public List<AudioClip> alphaManVoices1;
	public List<AudioClip> alphaManVoices2;
	public List<AudioClip> alphaManVoices3;
	
	public List<AudioClip> wayaHimeVoices0; // 0-3 lines
	public List<AudioClip> wayaHimeVoices1;
	public List<AudioClip> wayaHimeVoices2;
	public List<AudioClip> wayaHimeVoices3;
	
	/// <summary>
	/// One list serves every Water Bomber line, and the clip is picked at random whatever the line
	/// number.
	/// </summary>
	public List<AudioClip> waterBomberVoices;
	
	/// <summary>
	/// Picked at random here too, without regard to the line number.
	/// </summary>
	public List<AudioClip> benjaminVoices; // 0-2 lines
	
	public List<AudioClip> drBombVoices0; // 0-3 lines
	public List<AudioClip> drBombVoices1;
	public List<AudioClip> drBombVoices2;
	public List<AudioClip> drBombVoices3;
	
	public AudioClip zuluVoice;			  // 1 line
	
	/// <summary>
	/// The left-side collections are keyed by character code. COM is shared by the communicator
	/// codes BMC and AMC, and each collection must contain a sprite named
	/// Portrait_&lt;code&gt;_&lt;line&gt;.
	/// </summary>
	public tk2dSpriteCollectionData portaitCollectionCOM;
	public tk2dSpriteCollectionData portaitCollectionBM;
	public tk2dSpriteCollectionData portaitCollectionWH;
	public tk2dSpriteCollectionData portaitCollectionBRM;
	public tk2dSpriteCollectionData portaitCollectionBWM;
	public tk2dSpriteCollectionData portaitCollectionAM;
	public tk2dSpriteCollectionData portaitCollectionABM;
	public tk2dSpriteCollectionData portaitCollectionBMASTER;
	
	public dialogCharacterSwap()
	{
		
	}
	
	public void Awake()
	{
		// Cached here because swapCharacter toggles these containers on every call.
		LeftContainer = transform.Find ( "Left" );
        
		RightContainer = transform.Find ( "Right" );

        characterLeftTk2d = (tk2dSprite)transform.Find("Left").transform.Find("LCharacter").GetComponent(typeof(tk2dSprite));
		characterRightTk2d = (tk2dSprite)transform.Find("Right").transform.Find("RCharacter").GetComponent(typeof(tk2dSprite));
		characterName = (UILabel)transform.Find("CharacterName").GetComponent( "UILabel" );
	
		// Both sides stay hidden until the first swapCharacter call shows one of them.
		LeftContainer.gameObject.SetActive(false);
		RightContainer.gameObject.SetActive(false);
	}
    	
	public void swapCharacter(string[] name, string align)
	{
		// Any align value other than "right" or "left" changes nothing and leaves the previous
		// speaker on screen.
		if(align == "right")
		{
			// Bosses will be on the right
			LeftContainer.gameObject.SetActive(false);
			RightContainer.gameObject.SetActive(true);
			
			// An unrecognised boss code still shows the right container but keeps the sprite and
			// label of the previous speaker.
			switch(name[2])
			{
				case "BJ":
				characterName.text = "BENJAMIN";
				characterRightTk2d.SetSprite(BossPortraitBJ, "BossPortrait_" + name[2] + "_" + name[3] );
				// Each colour channel is a byte value divided by 255 to fit Unity's 0 to 1 range;
				// this one is yellow.
				characterName.effectColor = new Color( 255f/255f,255f/255f,0f/255f, 255f/255f);
				// Random.Range with integer bounds excludes the upper bound, so for a non-empty
				// list the index falls within 0 to Count-1.
				audio.PlayOneShot( benjaminVoices[Random.Range(0, benjaminVoices.Count)] );
				break;
				
				case "DRB":
				characterName.text = "DR. BOMB";
				characterRightTk2d.SetSprite(BossPortraitDRB, "BossPortrait_" + name[2] + "_" + name[3] );
				characterName.effectColor = new Color( 102f/255f,0f/255f,204f/255f, 255f/255f);
				if(name[3] == "00"){ audio.PlayOneShot(  drBombVoices0[Random.Range(0, drBombVoices0.Count)] ); }
				else if(name[3] == "01"){ audio.PlayOneShot(  drBombVoices1[Random.Range(0, drBombVoices1.Count)] ); }
				else if(name[3] == "02"){ audio.PlayOneShot(  drBombVoices2[Random.Range(0, drBombVoices2.Count)]); }
				else if(name[3] == "03"){ audio.PlayOneShot(  drBombVoices3[Random.Range(0, drBombVoices3.Count)] ); }
				break;
				
				// Pistol Daimyo has no voice lists, so only the portrait, name and colour change.
				case "PD":
				characterName.text = "PISTOL DAIMYO";
				characterRightTk2d.SetSprite(BossPortraitPD, "BossPortrait_" + name[2] + "_" + name[3] );
				characterName.effectColor = new Color(102f/255f,51f/255f,0f/255f, 255f/255f);
				break;
				
				case "WB1":
				characterName.text = "WATER BOMBER";
				characterRightTk2d.SetSprite(BossPortraitWB1, "BossPortrait_" + name[2] + "_" + name[3] );
				characterName.effectColor = new Color(96f/255f,96f/255f,96f/255f, 255f/255f);
				audio.PlayOneShot( waterBomberVoices[Random.Range(0, waterBomberVoices.Count)] );
				break;
				
				case "ZULU":
				characterName.text = "ZULU";
				characterRightTk2d.SetSprite(BossPortraitZULU, "BossPortrait_" + name[2] + "_" + name[3] );
				characterName.effectColor = new Color(96f/255f,96f/255f,96f/255f, 255f/255f);
				// Zulu has a single clip, and it plays whatever the line number.
				audio.PlayOneShot(zuluVoice);
				break;
			}
		}
		else if(align == "left")
		{
			LeftContainer.gameObject.SetActive(true);
			RightContainer.gameObject.SetActive(false);
			
			// This first switch only picks the portrait collection. The second switch sets the
			// name, colour and voice, so a new left-side code needs a case in both.
			switch(name[2])
			{
				case "BM":	characterLeftTk2d.SetSprite(portaitCollectionBM, "Portrait_" + name[2] + "_" + name[3]); break;
				case "WH":	characterLeftTk2d.SetSprite(portaitCollectionWH, "Portrait_" + name[2] + "_" + name[3]); break;
				case "BRM":	characterLeftTk2d.SetSprite(portaitCollectionBRM, "Portrait_" + name[2] + "_" + name[3]); break;
				case "BWM":	characterLeftTk2d.SetSprite(portaitCollectionBWM, "Portrait_" + name[2] + "_" + name[3]); break;
				case "AM":	characterLeftTk2d.SetSprite(portaitCollectionAM, "Portrait_" + name[2] + "_" + name[3]); break;
				case "ABM":	characterLeftTk2d.SetSprite(portaitCollectionABM, "Portrait_" + name[2] + "_" + name[3]); break;
				// AMC and BMC read their portraits from the shared COM collection.
				case "AMC":	characterLeftTk2d.SetSprite(portaitCollectionCOM, "Portrait_" + name[2] + "_" + name[3]); break;
				case "BMC":	characterLeftTk2d.SetSprite(portaitCollectionCOM, "Portrait_" + name[2] + "_" + name[3]); break;
				case "BMASTER":
					// Logs the built sprite name and the assigned collection to the console before
					// the sprite is set.
					print("Portrait_" + name[2] + "_" + name[3]);
					print(portaitCollectionBMASTER);
					characterLeftTk2d.SetSprite(portaitCollectionBMASTER, "Portrait_" + name[2] + "_" + name[3]); 
					break;
			}
			
			switch(name[2])
			{
				case "BM":
				characterName.text = "BRAVOMAN";
				characterName.effectColor = new Color(0f/255f, 0f/255f, 255f/255f, 255f/255f);
				// Bravoman lines run from 00 to 06; any other line number plays no clip.
				if(name[3] == "00"){ audio.PlayOneShot(bravomanVoices0[Random.Range(0, bravomanVoices0.Count)]); }
				else if(name[3] == "01"){ audio.PlayOneShot(bravomanVoices1[Random.Range(0, bravomanVoices1.Count)]); }
				else if(name[3] == "02"){ audio.PlayOneShot(bravomanVoices2[Random.Range(0, bravomanVoices2.Count)]); }
				else if(name[3] == "03"){ audio.PlayOneShot(bravomanVoices3[Random.Range(0, bravomanVoices3.Count)]); }
				else if(name[3] == "04"){ audio.PlayOneShot(bravomanVoices4[Random.Range(0, bravomanVoices4.Count)]); }
				else if(name[3] == "05"){ audio.PlayOneShot(bravomanVoices5[Random.Range(0, bravomanVoices5.Count)]); }
				else if(name[3] == "06"){ audio.PlayOneShot(bravomanVoices6[Random.Range(0, bravomanVoices6.Count)]); }
				break;
				
				case "AM":
				characterName.text = "ALPHA MAN";
				characterName.effectColor = new Color(255f/255f, 0f/255f, 0f/255f, 255f/255f);
				if(name[3] == "00"){ audio.PlayOneShot(alphaManVoices0[Random.Range(0, alphaManVoices0.Count)]); }
				else if(name[3] == "01"){ audio.PlayOneShot(alphaManVoices1[Random.Range(0, alphaManVoices1.Count)]); }
				else if(name[3] == "02"){ audio.PlayOneShot(alphaManVoices2[Random.Range(0, alphaManVoices2.Count)]); }
				else if(name[3] == "03"){ audio.PlayOneShot(alphaManVoices3[Random.Range(0, alphaManVoices3.Count)]); }
				break;
				
				case "WH":
				characterName.text = "WAYA HIME";
				characterName.effectColor = new Color(255f/255f,51f/255f,153f/255f, 255f/255f);
				if(name[3] == "00"){ audio.PlayOneShot(wayaHimeVoices0[Random.Range(0, wayaHimeVoices0.Count)]); }
				else if(name[3] == "01"){ audio.PlayOneShot(wayaHimeVoices1[Random.Range(0, wayaHimeVoices1.Count)]); }
				else if(name[3] == "02"){ audio.PlayOneShot(wayaHimeVoices2[Random.Range(0, wayaHimeVoices2.Count)]); }
				else if(name[3] == "03"){ audio.PlayOneShot(wayaHimeVoices3[Random.Range(0, wayaHimeVoices3.Count)]); }
				break;
				
				// The communicator codes reuse the base character's name and colour but play the
				// single communicator sound in place of a voice line.
				case "BMC":
				characterName.text = "BRAVOMAN";
				characterName.effectColor = new Color(0f/255f, 0f/255f, 255f/255f, 255f/255f);
				audio.PlayOneShot(communicatorSound);
				break;
				
				case "AMC":
				characterName.text = "ALPHA MAN";
				characterName.effectColor = new Color(255f/255f, 0f/255f, 0f/255f, 255f/255f);
				audio.PlayOneShot(communicatorSound);
				break;
				
				// Brave Man, like Bravo Master below, sets only the name and colour, and no clip
				// plays.
				case "BRM":
				characterName.text = "BRAVE MAN";
				characterName.effectColor = new Color(255f/255f,128f/255f, 0f/255f, 255f/255f);
				break;
				
				case "BWM":
				characterName.text = "BRAVO WOMAN";
				characterName.effectColor = new Color(255f/255f, 255f/255f, 0f/255f, 255f/255f);
				if(name[3] == "00"){ audio.PlayOneShot(bravowomanVoices0[Random.Range(0, bravowomanVoices0.Count)]); }
				else if(name[3] == "01"){ audio.PlayOneShot(bravowomanVoices1[Random.Range(0, bravowomanVoices1.Count)]); }
				else if(name[3] == "02"){ audio.PlayOneShot(bravowomanVoices2[Random.Range(0, bravowomanVoices2.Count)]); }
				else if(name[3] == "03"){ audio.PlayOneShot(bravowomanVoices3[Random.Range(0, bravowomanVoices3.Count)]); }
				break;
				
				case "ABM":
				characterName.text = "ANTI-BRAVOMAN";
				characterName.effectColor = new Color( 153f/255f, 0f/255f, 153f/255f, 255f/255f);
				if(name[3] == "00"){ audio.PlayOneShot(antibravomanVoices0[Random.Range(0, antibravomanVoices0.Count)]); }
				else if(name[3] == "01"){ audio.PlayOneShot(antibravomanVoices1[Random.Range(0, antibravomanVoices1.Count)]); }
				else if(name[3] == "02"){ audio.PlayOneShot(antibravomanVoices2[Random.Range(0, antibravomanVoices2.Count)]); }
				else if(name[3] == "03"){ audio.PlayOneShot(antibravomanVoices3[Random.Range(0, antibravomanVoices3.Count)]); }
				break;
				
				case "BMASTER":
				characterName.text = "BRAVO MASTER";
				characterName.effectColor = new Color(190f/255f,75f/255f,211f/255f, 255f/255f);
				break;
			}
		}
	}
	
	public void Main () {}
}
