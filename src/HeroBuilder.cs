using UnityEngine;

/// <summary>
/// Hero selection, on "HeroBuilder": starts the purchase of a character, keeps what the
/// selection shows for each one and chooses the character to play. A purchase only counts once
/// BravomanStore's success handler has stored Unlocked&lt;Char&gt; and calls back BoughtCharacter
/// or BoughtAllCharacters.
/// </summary>
[System.Serializable]
public class HeroBuilder : MonoBehaviour
{
	// What the selection shows for each character, indexed by PlayableCharacter.
	public CharacterState[] characterStates = new CharacterState[7];
	
	/// <summary>
	/// Bravoman is always playable, BravoMaster is earned (not sold), every other character is
	/// for sale until its Unlocked&lt;Char&gt; pref is 1.
	/// </summary>
	public virtual void Awake()
	{
		for(int i = 0; i < characterStates.Length; i++)
		{
			PlayableCharacter c = (PlayableCharacter)i;
			if(c == PlayableCharacter.Bravoman || PlayerPrefs.GetInt("Unlocked" + c) == 1)
				characterStates[i] = CharacterState.Unlocked;
			else if(c == PlayableCharacter.BravoMaster)
				characterStates[i] = CharacterState.Blocked;
			else
				characterStates[i] = CharacterState.Unlockable;
		}
	}
	
	// AndroidStoreControl.BuyItem rewrites "Alpha" to "alpha2" and lower-cases, giving the product ids.
	public virtual void BuyCharacter(PlayableCharacter c)
	{
		AndroidStoreControl.BuyItem(BravomanStore.CHAR_PREFIX + c);
	}
	
	// Only an unlocked character is chosen; the stage reads ActivatedPlayer.
	public virtual void ChooseCharacter(PlayableCharacter c)
	{
		if(characterStates[(int)c] == CharacterState.Unlocked)
			PlayerPrefs.SetInt("ActivatedPlayer", (int)c);
	}
	
	public virtual void BuyAllCharacters()
	{
		AndroidStoreControl.BuyItem(BravomanStore.CHAR_ALLCHARACTERS_PRODUCT_ID);
	}
	
	public virtual void BoughtCharacter(PlayableCharacter c)
	{
		characterStates[(int)c] = CharacterState.Unlocked;
	}
	
	// The all-characters product holds the five characters for sale.
	public virtual void BoughtAllCharacters()
	{
		BoughtCharacter(PlayableCharacter.BravoWoman);
		BoughtCharacter(PlayableCharacter.Braveman);
		BoughtCharacter(PlayableCharacter.WayaHime);
		BoughtCharacter(PlayableCharacter.Alpha);
		BoughtCharacter(PlayableCharacter.AntiBravoman);
	}
}
