/*
 * Sets up a leaderboard button, then on click opens the all-time leaderboard through Play Game
 * Services.
 */
using UnityEngine;

/*Shows the leaderboard of the game. */
[System.Serializable]
public class showGameCenterLeaderBoard : MonoBehaviour {

	public virtual void Awake()
	{
		((UILabel)transform.GetComponentInChildren(typeof(UILabel))).text = string.Empty;

		// On Kindle the button is hidden; otherwise its child sprite shows the Google Play art.
		if(Global.isKindle())
		{ gameObject.SetActive(false); }
		else
		{((UISprite)transform.GetComponentInChildren(typeof(UISprite))).spriteName = "BTN_GooglePlay";}
	}

	public virtual void OnClick() 
	{ 
		PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID", GPGLeaderboardTimeScope.AllTime);
	}
}
