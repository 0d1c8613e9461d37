using UnityEngine;
using System.Collections;

/// <summary>
/// Controller of the Underwater scene, on "GameSceneManager". SpaceGameControl was cloned from it
/// and holds everything else; here are only the stage number, the coroutine form of damageBoss and
/// where a won level returns to.
/// </summary>
[System.Serializable]
public class UnderwaterGameControl : SpaceGameControl {

	/// <summary>
	/// One Underwater scene serves stages 1 to 3, so the stage is the one GameSceneController
	/// stored before loading it.
	/// </summary>
	public void  Awake (){
		currentLevel = PlayerPrefs.GetInt("CurrentLevel");
	}


	/// <summary>
	/// The same damage as in space, in the form WaterBombControl starts as a coroutine.
	/// </summary>
	public new IEnumerator damageBoss (float amount){
		base.damageBoss(amount);
		yield break;
	}


	/// <summary>
	/// Beating the Water Bomber returns to the stage it came from; GameSceneController already set
	/// the prefs that resume that stage at Phase2.
	/// </summary>
	public override void  UnderwaterComplete (){
		Achievements.saveAchievements();
		PlayerPrefs.SetString("levelToLoad", "GameScene " + currentLevel);
		Application.LoadLevel("levelLoader");
	}
}
