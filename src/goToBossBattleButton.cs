using UnityEngine;

//A difficulty button of the boss selector ("Stage<N>/Level<M>/BG"): starts boss N's time trial at difficulty M.
[System.Serializable]
public class goToBossBattleButton : gotToGame {
	
	//difficulty M of the time trial; levelToLoad is the boss's "GameScene N"
	public int bossBattleDifficulty;
	
	public override void OnClick ()
	{
		// GameSceneController reads both when "GameScene N" wakes.
		PlayerPrefs.SetInt("BossTimeTrialModeEnabled", 1);
		PlayerPrefs.SetInt("bossBattleDifficulty", bossBattleDifficulty);
		base.OnClick();
	}
}
