/*
 * On click, asks the assigned hero builder to buy every character.
 */
using UnityEngine;

public class BuyAllCharactersButton : MonoBehaviour {
  public HeroBuilder heroBuilder;
  public void OnClick() {
    heroBuilder.BuyAllCharacters();
  }
}
