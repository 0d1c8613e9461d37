/*
 * On click, logs a MENU analytics event naming url, then opens it.
 */
using UnityEngine;

public class GoToUrl : MonoBehaviour {
	public string url;
	public void OnClick()
	{
		EasyAnalytics.Instance.sendEventWith("MENU", "Launched URL: "+url,string.Empty,0);
		Application.OpenURL(url);
	}
	
}
