using UnityEngine;

public class BossBattlePressed : MonoBehaviour {
	GameObject bossSelect;
	public void Start(){
		// The panel is found while it is still active, because GameObject.Find does not return
		// inactive objects. Hiding it then keeps the reference for OnClick.
		bossSelect = GameObject.Find("BossSelectorMenuPanel");
		bossSelect.SetActive(false);
		// The home scene loads after a boss time trial too: play from here is story until a boss selector
		// button starts a time trial again, at story's difficulty (unset reads as 1).
		PlayerPrefs.SetInt("BossTimeTrialModeEnabled", 0);
		PlayerPrefs.SetInt("bossBattleDifficulty", 0);
	}
	public void OnClick()
	{
		// Clears the active player flag before the boss selector opens.
		PlayerPrefs.SetInt("ActivatedPlayer", 0);
		
		
		bossSelect.SetActive(true);
	}
}
