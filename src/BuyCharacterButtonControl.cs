/*
 * On click, asks the hero builder to buy the character set on this button.
 */
using UnityEngine;

public class BuyCharacterButtonControl : MonoBehaviour {
  public HeroBuilder heroBuilder;
  public PlayableCharacter character;
  public void OnClick() {
    heroBuilder.BuyCharacter(character);
  }
}
