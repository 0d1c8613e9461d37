using UnityEngine;

/// <summary>
/// Hero selection button that chooses the character set in the inspector for the next stage.
/// </summary>
public class ChooseCharacterButtonControl : MonoBehaviour {
  public PlayableCharacter character;
  public void OnClick() {
    ((HeroBuilder)GameObject.Find("HeroBuilder").GetComponent(typeof(HeroBuilder))).ChooseCharacter(character);
  }
}
