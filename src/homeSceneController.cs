using UnityEngine;

/// <summary>
/// Menu switcher of the home scene, on "HomeScene Controller": shows one menu panel at a time.
/// </summary>
[System.Serializable]
public class homeSceneController : MonoBehaviour
{
	//All menu panels of the home scene, set in the inspector
	public GameObject[] menus;
	
	/// <summary>
	/// After an ending (DirectToCredits is 1) the home opens at the credits; the flag is cleared so the next return opens the title.
	/// </summary>
	public virtual void Start()
	{
		if(PlayerPrefs.GetInt("DirectToCredits") == 1)
		{
			goTo("CreditsMenu");
			PlayerPrefs.SetInt("DirectToCredits", 0);
		}
	}
	
	/// <summary>
	/// Opens the menu named targetMenu and closes all the others; an unknown name closes them all.
	/// </summary>
	public virtual void goTo(string targetMenu)
	{
		for(int i = 0; i < menus.Length; i++)
		{
			menus[i].SetActive(menus[i].name == targetMenu);
		}
	}
}
