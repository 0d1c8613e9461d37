/*
 * Keeps a static in-memory table of achievements, each with a target count and running progress,
 * restores it from PlayerPrefs, and writes it back both there and to Play Games services.
 * increment only adds progress and marks an entry dirty. saveAchievements then persists dirty
 * entries, marks finished ones completed, and reports deltas or unlocks. Both calls run initialize
 * lazily, and it builds the table once per process. The keys in loadAchievements must match the
 * cases in GooglePlayAchievementID, or reporting passes a null ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class AchievementData{
	public bool completed;
	public int points;
	public int count;
	/// <summary>
	/// Holds progress added since the last report to Play Games, kept apart from progress so only
	/// the delta is sent. It is reset to 0 after each incremental report.
	/// </summary>
	public int progressSinceLastSave;
	public int progress;
	/// <summary>
	/// Set by increment and cleared by saveAchievements, so only changed entries are written to
	/// PlayerPrefs.
	/// </summary>
	public bool needToSave;
	
	public AchievementData(int points, int count){
		this.points = points;
		this.count = count;
	}
}
[Serializable]
public class Achievements : MonoBehaviour{
		   [System.NonSerialized]
	public static bool initialized = false;
	
			   [System.NonSerialized]
	public static Dictionary<string, AchievementData> achievements;
	
	/// <summary>
	/// Builds the table and then restores completion and progress from PlayerPrefs. The initialized
	/// guard turns repeat calls into no-ops, so saved values are read only once per process.
	/// </summary>
	public static void  initialize (){
		if (initialized) return;
		initialized = true;
		loadAchievements();
		foreach (string key in achievements.Keys){
				// The mere presence of the completion key marks the entry done; its stored value
				// is not read, and progress stays 0.
				if (PlayerPrefs.HasKey(key + "_Completed")){
					achievements[key].completed = true;
				}else {
					achievements[key].progress = 0;
					// GetInt yields 0 for a missing key, so a fresh install leaves progress at 0.
					int progress = PlayerPrefs.GetInt(key + "_Achievement_Progress");
					if (progress != 0){ // if progress is 0, there is the no achievement progress saved
						achievements[key].progress = progress;
					}				
				}
		}
	}
	
	/// <summary>
	/// Replaces the whole dictionary and discards any progress held in memory; Add throws on a
	/// duplicate key. Each entry is (points, count), so for example punch_100_binjas_in_head needs
	/// 100 increments.
	/// </summary>
	public static void  loadAchievements (){
			achievements = new Dictionary<string, AchievementData>();
			achievements.Add("punch_500_binjas_in_stomach", new AchievementData(50, 500));
			achievements.Add("punch_500_binjas_in_head", new AchievementData(50, 500));
			achievements.Add("punch_100_binjas_in_stomach", new AchievementData(25, 100));
			achievements.Add("punch_100_binjas_in_head", new AchievementData(25, 100));
			achievements.Add("knock_binja_off_cliff", new AchievementData(10, 10));
			achievements.Add("completed_stage_without_getting_damaged", new AchievementData(20, 1));
			achievements.Add("nail_3_grappling_points_in_row", new AchievementData(10, 1));
			achievements.Add("defeat_benjamin_without_getting_damaged", new AchievementData(25, 1));
			achievements.Add("defeat_Pistol_Daimyo_without_getting_damaged", new AchievementData(50, 1));
			achievements.Add("defeat_Dr_Bomb_without_getting_damaged", new AchievementData(80, 1));
			achievements.Add("punch_10_energy_notes_one_fight_with_Benjamin", new AchievementData(10, 1));
			achievements.Add("knock_all_water_bomber_3_armor", new AchievementData(10, 1));
			achievements.Add("punch_30_crows_one_fight_with_Pistol_Daiymo", new AchievementData(20, 1));
			achievements.Add("Knock_Doctor_Bomb_out_20_times", new AchievementData(20, 1));
			achievements.Add("defeat_benjamin", new AchievementData(10, 1));
			achievements.Add("defeat_pistol_daimyo", new AchievementData(20, 1));
			achievements.Add("defeat_Dr_Bomb", new AchievementData(30, 1));
			achievements.Add("defeat_Zulu", new AchievementData(10, 1));
			achievements.Add("Beat_the_game_with_Bravo_Woman", new AchievementData(25, 1));
			achievements.Add("Beat_the_game_with_Brave_Man", new AchievementData(50, 1));
			achievements.Add("Beat_the_game_with_Waya_Hime", new AchievementData(70, 1));
			achievements.Add("Beat_the_game_with_Alpha_Man", new AchievementData(90, 1));
			achievements.Add("Beat_the_game_with_AntiBravoman", new AchievementData(100, 1));
			achievements.Add("Beat_the_game_with_Bravoman", new AchievementData(10, 1));
			achievements.Add("Beat_the_game_with_Bravo_Master", new AchievementData(150, 1));
			achievements.Add("Stun_Zulu_10_times", new AchievementData(30, 1));
	}
	/// <summary>
	/// Maps an internal key to its Play Games achievement ID; any key not listed yields null.
	/// </summary>
	public static string GooglePlayAchievementID(string baseID)
	{
		switch(baseID)
		{
			case "punch_500_binjas_in_stomach": return "ACHIEVEMENT_ID_01";
			case "punch_500_binjas_in_head": return "ACHIEVEMENT_ID_02";
			case "punch_100_binjas_in_stomach": return "ACHIEVEMENT_ID_03";
			case "punch_100_binjas_in_head": return "ACHIEVEMENT_ID_04";
			case "knock_binja_off_cliff": return "ACHIEVEMENT_ID_05";
			case "completed_stage_without_getting_damaged": return "ACHIEVEMENT_ID_06";
			case "nail_3_grappling_points_in_row": return "ACHIEVEMENT_ID_07";
			case "defeat_benjamin_without_getting_damaged": return "ACHIEVEMENT_ID_08";
			case "defeat_Pistol_Daimyo_without_getting_damaged": return "ACHIEVEMENT_ID_09";
			case "defeat_Dr_Bomb_without_getting_damaged": return "ACHIEVEMENT_ID_10";
			case "punch_10_energy_notes_one_fight_with_Benjamin": return "ACHIEVEMENT_ID_11";
			case "knock_all_water_bomber_3_armor": return "ACHIEVEMENT_ID_12";
			case "punch_30_crows_one_fight_with_Pistol_Daiymo": return "ACHIEVEMENT_ID_13";
			case "Knock_Doctor_Bomb_out_20_times": return "ACHIEVEMENT_ID_14";
			case "defeat_benjamin": return "ACHIEVEMENT_ID_15";
			case "defeat_pistol_daimyo": return "ACHIEVEMENT_ID_16";
			case "defeat_Dr_Bomb": return "ACHIEVEMENT_ID_17";
			case "defeat_Zulu": return "ACHIEVEMENT_ID_18";
			case "Beat_the_game_with_Bravo_Woman": return "ACHIEVEMENT_ID_19";
			case "Beat_the_game_with_Brave_Man": return "ACHIEVEMENT_ID_20";
			case "Beat_the_game_with_Waya_Hime": return "ACHIEVEMENT_ID_21";
			case "Beat_the_game_with_Alpha_Man": return "ACHIEVEMENT_ID_22";
			case "Beat_the_game_with_AntiBravoman": return "ACHIEVEMENT_ID_23";
			case "Beat_the_game_with_Bravoman": return "ACHIEVEMENT_ID_24";
			case "Beat_the_game_with_Bravo_Master": return "ACHIEVEMENT_ID_25";
			case "Stun_Zulu_10_times": return "ACHIEVEMENT_ID_26";
		}
		return null;
	}
	
		/// <summary>
		/// Does not initialize lazily, so achievements must already be built or the call throws.
		/// </summary>
		public static Dictionary<string, AchievementData>.KeyCollection getAchievementKeys(){
		return achievements.Keys;
	}
	
	/// <summary>
	/// An unknown key throws KeyNotFoundException from the dictionary indexer. Progress on
	/// completed entries is ignored, and nothing is persisted until saveAchievements.
	/// </summary>
	public static void  increment (string key, int count){
		if (!initialized) initialize();
		if (!achievements[key].completed){
			achievements[key].needToSave = true;
			achievements[key].progress += count;
			achievements[key].progressSinceLastSave += count;
		}
	}
	public static void  saveAchievements (){
		if (!initialized) initialize();
		
		foreach (string key in achievements.Keys){
			if (achievements[key].needToSave){
				// Completion is decided only here. Example: knock_binja_off_cliff has count 10, so
				// progress 10 writes the completion key, while progress 7 is written as progress.
				if (achievements[key].progress >= achievements[key].count){
					PlayerPrefs.SetInt(key + "_Completed", 1); // set 1 if the challenge is complete
					achievements[key].completed = true;
				} else {
					PlayerPrefs.SetInt(key + "_Achievement_Progress", achievements[key].progress); // saves progress
				}
				achievements[key].needToSave = false;
			}
		}
		
		if (typeof(PlayGameServices) != null) {
			foreach (string key in achievements.Keys){			
				// Entries whose progress is still 0 are skipped whatever their completed flag.
				if(achievements[key].progress == 0)
				{
					continue;
				}
				
				// Only open multi-step achievements send their delta. One that completed in the
				// loop above takes the unlock branch instead, so its last delta is not sent.
				if (!achievements[key].completed && achievements[key].count > 1 && achievements[key].progressSinceLastSave > 0){
					PlayGameServices.incrementAchievement(GooglePlayAchievementID(key), achievements[key].progressSinceLastSave);
					achievements[key].progressSinceLastSave = 0;
				} else if (achievements[key].completed && PlayerPrefs.GetInt(key + "_syncedToGameCenter") != 1){
					PlayGameServices.unlockAchievement(GooglePlayAchievementID(key), true);
					PlayerPrefs.SetInt(key + "_syncedToGameCenter", 1);
				}
			}
		}
	}
}
